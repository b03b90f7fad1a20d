/*
 * Keeps the logged-in staff member for the whole application; StaffData must be set before getID
 * is called.
 */
namespace CommonProcessLib.Types
{
    /// <summary>
    /// ログインユーザ
    /// </summary>
    public static class LoginUserData
    {
        public static StaffData StaffData { get; set; }

        /// <summary>
        /// ログインユーザの社員ID
        /// </summary>
        public static int getID()
        {
            return StaffData.Get社員().社員ID;
        }
    }
}
