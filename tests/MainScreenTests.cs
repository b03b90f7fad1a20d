/*
 * Opens the main form as an administrator, then as a regular user, and checks the staff list each
 * time. The list should hold the staff without a leave date plus a final 全員 entry, with the login
 * user preselected. The test also checks that the date defaults to today, that the version is in
 * the title, and that Enter moves focus.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CommonControlsLib.Controls;

using CommonProcessLib.Process;
using CommonProcessLib.Types;

using Xunit;

namespace DailyReportOutput.Tests
{
    public class MainScreenTests : TestData
    {
        [Fact]
        public void ListsStaffWithoutLeaveDateAndLocksTheListForNonAdministrators()
        {
            // Permission code "1" marks the administrator, so the first form is opened by a user
            // who may pick any staff member.
            AddStaff(Staff, "管理者", "1");
            AddStaff(Staff + 1, "退社済", "1", new DateTime(2020, 3, 31));
            AddStaff(Staff + 2, "一般", "2");

            LoginUserData.StaffData = StaffInfo.GetData(Staff);
            using (var form = new DailyReportOutputForm())
            {
                form.Show();
                var list = Field<CustomComboBox>(form, "drpTargetUser");
                var names = list.Items.Cast<CustomComboBox.Item>().Select(item => item.Name).ToList();

                Assert.Contains("管理者", names);
                Assert.Contains("一般", names);
                Assert.DoesNotContain("退社済", names);
                Assert.Equal("全員", names.Last());
                Assert.Equal(int.MaxValue.ToString(), list.Items.Cast<CustomComboBox.Item>().Last().Id);
                Assert.Equal(Staff.ToString(), list.SelectedItem.Id);
                Assert.True(list.Enabled);
                Assert.Equal(DateTime.Today, Field<CustomDateTimePicker>(form, "dtpTargetDate").Value.Value.Date);
                Assert.Contains("[Rev " + CommonClassLib.Globals.InitParam.VERSION + "]", form.Text);

                // Enter moves to the next control, as Tab does.
                form.ActiveControl = list;
                // OnKeyDown is protected, so it is invoked through reflection on the form itself
                // while the list is the active control.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Same(Field<CustomDateTimePicker>(form, "dtpTargetDate"), form.ActiveControl);
            }

            // The second login uses permission code "2", and for that user the list is expected to
            // be disabled.
            LoginUserData.StaffData = StaffInfo.GetData(Staff + 2);
            using (var form = new DailyReportOutputForm())
            {
                form.Show();
                Assert.False(Field<CustomComboBox>(form, "drpTargetUser").Enabled);
            }
        }
    }
}
