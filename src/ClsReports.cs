/*
 * Reads report definitions from XML_Report.xml under the configured Path and turns each Row
 * element into a ClsReport. A lookup by id scans that full list.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
namespace FATCA_Return
{
    class ClsReports
    {
        public ClsReport FunPubSelectByReportId(int ParamIntReportId)
        {
            // Reloads and reparses the file on every call. First throws InvalidOperationException
            // when no row has the id.
            return FunPubSelectAll().First(pObj => pObj.PropPubIntReportId == ParamIntReportId);
        }

        public IEnumerable<ClsReport> FunPubSelectAll()
        {

            // The file name is appended straight after the Path setting, so Path must end with a
            // separator. For example, "Config/" gives BaseDirectory/Config/XML_Report.xml.
            XDocument xmlForm = XDocument.Load(System.AppDomain.CurrentDomain.BaseDirectory + "/" + System.Configuration.ConfigurationManager.AppSettings["Path"] + "XML_Report.xml");
            // The projection is deferred, so a missing attribute (null .Value) or a non-numeric
            // ReportId fails only when the result is enumerated, not inside this method.
            return from xForm in xmlForm.Descendants("Row")
                   select new ClsReport()
                   {
                       PropPubIntReportId = int.Parse(xForm.Attribute("ReportId").Value),
                       PropPubStrReportName = xForm.Attribute("ReportName").Value,
                       PropPubStrXSDFile = xForm.Attribute("XSDFileName").Value,
                       PropPubStrXSDFileSecondary = xForm.Attribute("XSDFileNameSecondary").Value
                   };
        }
    }
}
