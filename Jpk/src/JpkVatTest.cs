/*
 * Reads jpk_test.xml from the application's base directory, decoded as UTF-8, and returns its
 * whole text; if the file is missing, the StreamReader constructor throws to the caller.
 */
using System;
using System.Text;
using System.IO;

namespace Jpk
{
    public class JpkVatTest
    {
        public static string JPK()
        {
            string jpk_xml = "";

            Encoding encoding = new UTF8Encoding(false);

            using (StreamReader rd = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "jpk_test.xml", encoding))
            {
                jpk_xml = rd.ReadToEnd();
            }

            return jpk_xml;
        }
    }
}
