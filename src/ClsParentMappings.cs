/*
 * Reads XML_MappingNew.xml from a per-report-type folder under the configured Path. Each Parent
 * element becomes a ClsParentMapping, and its Child elements become the child mappings. The file
 * is loaded when the method is called. The LINQ projection is deferred, so elements are parsed
 * only when the result is enumerated, and each enumeration builds new objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Configuration;
using System.Xml.Linq;
using System.IO;

namespace FATCA_Return
{
    public class ClsParentMappings
    {
        public IEnumerable<ClsParentMapping> FunPubGetParentMappings(string ParamStrReportType)
        {
            XDocument XDocForm = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "\\" + ConfigurationManager.AppSettings["Path"] + ParamStrReportType + @"\XML_MappingNew.xml");

            return from xParent in XDocForm.Descendants("Parent")
                   select new ClsParentMapping()
                   {
                       PropPubStrParentTag = xParent.Attribute("Tag").Value,
                       PropPubIntQueryId = int.Parse(xParent.Attribute("QueryId").Value.Trim() == string.Empty ? "0" : xParent.Attribute("QueryId").Value),
                       PropPubLstChildMap = FunPriGetChildMappingsFromXElement(xParent)
                   };

        }//FunPubGetParentMappings

        private IEnumerable<ClsChildMapping> FunPriGetChildMappingsFromXElement(XElement ParamXEleParent)
        {
            // A parent with no child elements gets null instead of an empty sequence, so consumers
            // receive null for PropPubLstChildMap.
            return ParamXEleParent.HasElements ?
                    from a in ParamXEleParent.Elements("Child")
                    select new ClsChildMapping()
                    {
                        PropPubStrChildTag = a.Attribute("Tag").Value,
                        PropPubStrMapClmn = a.Attribute("ColumnName").Value
                    } : null;
        }//FunPriGetChildMappingsFromXElement
    }
}
