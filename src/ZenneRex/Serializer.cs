using System.IO;
using System.Xml.Serialization;

namespace ZenneRex
{
    /// <summary>
    /// Saves and reads the settings objects as XML files
    /// </summary>
    public static class Serializer
    {
        public static void saveObjectToFile(string aFileName, object aObject)
        {
            using (FileStream stream = new FileStream(aFileName, FileMode.Create))
            {
                new XmlSerializer(aObject.GetType()).Serialize(stream, aObject);
            }
        }

        // aTemplate gives the type to read
        public static object readObjectFromFile(string aFileName, object aTemplate)
        {
            using (FileStream stream = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(aTemplate.GetType()).Deserialize(stream);
            }
        }
    }
}
