/*
 * Loads named SQL queries from XML_Query.xml. Each Row element's QueryId, QueryName and Query
 * attributes become a ClsQuery, which can be matched against the QueryId on parent mappings. The
 * file path is built once in the constructor, under the configured Path in folder 1001. The file
 * is read again on every FunPubSelectAll call.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Configuration;

namespace FATCA_Return
{
    public class ClsQuerries
    {
        private readonly string ROStrQueryFilePath;

        public ClsQuerries(string ParamStrReportType)
        {
            ROStrQueryFilePath = AppDomain.CurrentDomain.BaseDirectory + "/" + ConfigurationManager.AppSettings["Path"] + @"/1001/XML_Query.xml";
        }//Constructor

        public IEnumerable<ClsQuery> FunPubSelectAll()
        {
            XDocument XDocForm = XDocument.Load(ROStrQueryFilePath);

            return from xForm in XDocForm.Descendants("Row")
                   select new ClsQuery()
                   {
                       // Unlike the mapping file, a blank QueryId here is not defaulted, so it
                       // throws FormatException during enumeration.
                       PropPubIntQueryId = Int32.Parse(xForm.Attribute("QueryId").Value),
                       PropPubStrQueryName = xForm.Attribute("QueryName").Value,
                       PropPubStrQuery = xForm.Attribute("Query").Value
                   };
        }//FunPubSelectAll
    }//Class
}//namespace
