/*
 * Static flags that the login and change-password windows set to pass their state between them.
 */
namespace CLEAR.admin
{
    public class app
    {        
        public static bool shapassword { get; set; }
        public static bool authDone { get; set; }
        public static bool needChangePassword { get; set; }
        public static int revision { get; set; }
    }
}
