/*
 * Looks up a localized text by message number and locale id in an XML message file. It loads the
 * file from the caller's directory and, if that fails, from a fixed config folder. If both loads
 * fail, it passes the second error to Miscellaneous.WriteToEventLog, retrying with the fixed
 * folder if that call throws. The query tries the requested locale first, then 1033, and an empty
 * string is returned whenever the file or entry can't be read.
 */
using System;
using System.Xml;
using Norvotor.Epm.Common.Constants;
using Norvotor.Epm.Common.Enumerables;

namespace Norvotor.Epm.Common.Configuration
{
    public class MessageReaders
    {
        public static String OfflineMessageReader(String localDirectory, OfflineMessages msgNr, Int32 lcId)
        {
            return OfflineMessageReader(localDirectory, (Int32)msgNr, lcId);
        }
        public static String OfflineMessageReader(String localDirectory, Int32 msgNr, Int32 lcId)
        {
            XmlDocument xdoc = null;
            try
            {
                // localDirectory is joined without a separator, so it must end in a backslash:
                // "d:\msgs\" gives "d:\msgs\EPM2010_Offlinemsg.xml".
                String path = localDirectory + Constants.Configuration.OfflineMessageFileName;
                xdoc = LoadDocument(path);
            }
            catch (Exception)
            {
                try
                {
                    xdoc = LoadDocument("c:\\apps\\config\\" + Constants.Configuration.OfflineMessageFileName);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Miscellaneous.WriteToEventLog(localDirectory, ex);
                    }
                    catch
                    {
                        Miscellaneous.WriteToEventLog("c:\\apps\\config\\", ex);
                    }  
                }
            }

            if (xdoc != null)
                return ReadMessage(xdoc, msgNr, lcId);
            else
                return String.Empty;
        }
        private static XmlDocument LoadDocument(String path)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(path);
            return xdoc;
        }

        private static String ReadMessage(XmlDocument xdoc, Int32 msgNr, Int32 lcId)
        {
            try
            {
                // Example: msgNr 78 and lcId 1043 select
                // /config/parameter[@id=78]/value[@lcid=1043]; if that node is absent, the same id
                // is queried with lcid 1033.
                XmlNode xNode = xdoc.SelectSingleNode(String.Format("/config/parameter[@id={0}]/value[@lcid={1}]", msgNr, lcId));
                if (xNode == null)
                {
                    xNode = xdoc.SelectSingleNode(String.Format("/config/parameter[@id={0}]/value[@lcid={1}]", msgNr, 1033));
                }
                // When neither locale has an entry, xNode is null, and the exception from reading
                // it is caught below, which returns an empty string.
                return xNode.InnerText;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        
    }
}
