/*
 * Checks that StaffInfo.GetData on an unregistered staff ID and InitializingInfo.Read on a
 * nonexistent init file each throw with the ID or full path in the message.
 */
using System;

using CommonClassLib.Initialize;

using CommonProcessLib.Process;

using Xunit;

namespace DailyReportOutput.Tests
{
    public class StartTests : TestData
    {
        [Fact]
        public void UnknownStaffIdAndMissingInitFileEndTheStartWithTheirMessage()
        {
            // Staff + 98 is 990099, inside the ID range TestData deletes before each test, so no
            // staff row matches it.
            Exception unknown = Assert.ThrowsAny<Exception>(() => StaffInfo.GetData(Staff + 98));
            Assert.Contains((Staff + 98).ToString(), unknown.Message);

            string missing = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing.ini");
            Exception file = Assert.ThrowsAny<Exception>(() => new InitializingInfo(missing).Read());
            Assert.Contains(missing, file.Message);
        }
    }
}
