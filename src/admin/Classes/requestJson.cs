/*
 * Request shape that carries login, password, a method name and an xml payload string.
 */
using System.Xml.Serialization;

namespace CLEAR.admin
{   
    public class requestJson
    {       
        public string login { get; set; }        
        public string password { get; set; }
        public string method { get; set; }
        public string xml { get; set; }
        
    }
}
