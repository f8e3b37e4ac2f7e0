/*
 * The rights record that the login window deserializes from the GetRights response.
 */
namespace CLEAR.admin
{   
    public class userRights
    {               
        public string id { get; set; }        
        public string login { get; set; }
        public string ReadOnly { get; set; }
        /// <summary>
        /// A string that Convert.ToBoolean parses during login.
        /// </summary>
        public string canEditUsers { get; set; }
        public string deleted { get; set; }         

    }
}
