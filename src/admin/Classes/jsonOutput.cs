/*
 * Holds a single JSON text string in a settable property.
 */
using System.Xml.Serialization;

namespace CLEAR.admin
{   
    public class JsonOutput
    {
       public string JsonText { get; set; }
        
    }

    
}
