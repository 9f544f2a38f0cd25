using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Bookvar.Common
{
    /// <summary>
    /// Turns maps, topics and their collections into XML strings and back, with the data
    /// contracts of the object model.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize(object graph)
        {
            var serializer = new DataContractSerializer(graph.GetType());
            var builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true }))
            {
                serializer.WriteObject(writer, graph);
            }
            return builder.ToString();
        }

        public static T Deserialize<T>(string serializedGraph)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (XmlReader reader = XmlReader.Create(new StringReader(serializedGraph)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }
    }
}
