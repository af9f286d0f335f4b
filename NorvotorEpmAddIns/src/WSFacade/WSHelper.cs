/*
 * Builds the service URL and converts service payloads between XML strings and objects. Every
 * deserializer here swallows errors and returns an empty or default instance instead.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using System.Data;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class WSHelper
    {
        public const string HttpProtocol = @"https://";
        public static string GetWebServiceReferenceUrl(string instanceUrl)
        {
            // The instance URL sits between the fixed https prefix and the service path; no scheme
            // or slash is added or stripped.
            return HttpProtocol + instanceUrl + "/_vti_bin/addins/addins.svc";
        }

        public static T DataDeserialize<T>(string data) where T : DataTable, new()
        {
            // Null data throws here, before the try, because StringReader rejects null.
            var sr = new StringReader(data);
            var xz = new XmlSerializer(typeof(T));

            try
            {
                return (T)xz.Deserialize(sr);
            }
            catch
            {
                try
                {
                    // After a first failure, removes any namespace attribute named after the type
                    // and inserts it after each "<TypeName " tag, so a root missing the namespace
                    // still reads.
                    var nsStr = string.Format(@" xmlns=""http://norvotor.cz/{0}.xsd""", typeof(T).Name);
                    var elStr = @"<" + typeof(T).Name + @" ";
                    data = data.Replace(nsStr, "");
                    data = data.Replace(elStr, elStr + nsStr + @" ");
                    var sr2 = new StringReader(data);
                    return (T)xz.Deserialize(sr2);
                }
                catch
                {
                    // Callers cannot tell this empty table from a truly empty result.
                    return new T();
                }
            }
        }

        public static String DataContractSerialize(object data)
        {
            using (var s = new MemoryStream())
            {
                var serializerOne = new DataContractSerializer(data.GetType());
                serializerOne.WriteObject(s, data);
                var str = Encoding.UTF8.GetString(s.ToArray());
                s.Close();
                return str;
            }
        }

        public static object DataContractDeserialize(String data, Type type)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                try
                {
                    var deserializer = new DataContractSerializer(type);
                    return deserializer.ReadObject(ms);
                }
                catch
                {
                    // Falls back to a parameterless-constructor instance; a type without one
                    // throws here.
                    return Activator.CreateInstance(type);
                }
            }
        }
    }
}
