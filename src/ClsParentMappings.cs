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
            XDocument XDocForm = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\" + ConfigurationManager.AppSettings["Path"] + ParamStrReportType + @"\XML_MappingNew.xml");

            return from xml2 in XDocForm.Descendants("Parent")
                   select new ClsParentMapping()
                   {
                       PropPubStrParentTag = xml2.Attribute("Tag").Value,
                       PropPubIntQueryId = int.Parse(xml2.Attribute("QueryId").Value.Trim() == string.Empty ? "0" : xml2.Attribute("QueryId").Value),
                       PropPubLstChildMap = FunPriGetChildMappingsFromXElement(xml2)
                   };

        }//FunPubGetParentMappings

        private IEnumerable<ClsChildMapping> FunPriGetChildMappingsFromXElement(XElement ParamXEleParent)
        {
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
