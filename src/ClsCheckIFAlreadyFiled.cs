/*
 * Tells whether an XML output file with a given name already exists in a report's folder, which is
 * the XmlDataBasePath setting plus a slash and the ReportId.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using CommonClass;
using System.Linq;

namespace FATCA_Return
{
    class ClsCheckIFAlreadyFiled
    {        
        public bool IsFileExist(string strOuputFileName, string ReportId)
        {
            try
            {
                // Only *.xml files directly in that folder are searched, not subfolders. A missing
                // folder makes GetFiles throw, and the exception is rethrown.
                DirectoryInfo dinfo = new DirectoryInfo(ConfigurationSettings.AppSettings["XmlDataBasePath"] + "/" + ReportId);
                FileInfo[] Files = dinfo.GetFiles("*.xml");
                
                var query = from fil in Files
                            where fil.Name == strOuputFileName
                            select fil;

                // The name comparison is exact and case-sensitive, so a name that differs only in
                // case counts as absent.
                if (query.Any())
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
