/*
 * Plain data shape of a device record, linked to a user by userID and carrying an allowed flag.
 */
namespace CLEAR.admin
{       
    public class userDevices
    {               
        public string id { get; set; }
        public string userID { get; set; }
        public int revision { get; set; }
        public string deviceName { get; set; }
        public string deviceID { get; set; }
        public bool allowed { get; set; }

        
    }
}
