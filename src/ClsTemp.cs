/*
 * Builds XML-style text for a ClsTemp record and its ClsSubject children by string concatenation
 * and appends it to a file. ClsTemp.GetXml writes its own opening tag, asks each ClsSubject for
 * its GetXml text, then writes the closing tag, all through one FileStream. Because the file is
 * opened for append, repeated calls add fragment after fragment with no shared enclosing element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;

namespace FATCA_Return
{
    public class ClsTemp
    {
        public ClsTemp()
        {

        }

        /// <summary>
        /// Stores the caller's list reference, so items added to that list before GetXml runs are
        /// written too.
        /// </summary>
        public ClsTemp(int id, string name, string address, int phone, string email, List<ClsSubject> lstClsSubject)
        {
            this.tId = id;
            this.tName = name;
            this.tAddress = address;
            this.tPhone = phone;
            this.tEmail = email;
            this.LstClsSubject = lstClsSubject;
        }

        /// <summary>
        /// Leaves LstClsSubject null, and GetXml then writes the record with no subjects.
        /// </summary>
        public ClsTemp(int id, string name, string address, int phone, string email)
        {
            this.tId = id;
            this.tName = name;
            this.tAddress = address;
            this.tPhone = phone;
            this.tEmail = email;
        }
        public int tId { get; set; }
        public string tName { get; set; }
        public string tAddress { get; set; }
        public int tPhone { get; set; }
        public string tEmail { get; set; }

        public List<ClsSubject> LstClsSubject { get; set; }

        /// <summary>
        /// Writes the opening text, then each subject's GetXml text in list order, then
        /// "&lt;/ClsTemp&gt;", in UTF-8.
        /// </summary>
        public void GetXml(string File)
        {

            StringBuilder sbClsTemp = new StringBuilder();
            // SecurityElement.Escape turns characters such as < & ' into entities so a name or
            // email cannot break the single-quoted attributes. The email goes into the attribute
            // named cMark, and tAddress and tPhone are not written at all.
            sbClsTemp.Append("<ClsTemp id='" + this.tId + "' Name='" + SecurityElement.Escape(this.tName) + "' cMark='" + SecurityElement.Escape(this.tEmail) + "'  >");
            byte[] ClsTempArray = System.Text.Encoding.UTF8.GetBytes(sbClsTemp.ToString());

            // FileMode.Append creates the file if it is absent and starts writing at its current
            // end.
            using (System.IO.FileStream outputStream = System.IO.File.Open(File, System.IO.FileMode.Append))
            {
                using (System.IO.MemoryStream inputStream = new System.IO.MemoryStream(ClsTempArray))
                {
                    inputStream.CopyTo(outputStream);
                }

                if (this.LstClsSubject != null)
                {
                    this.LstClsSubject.ForEach(delegate (ClsSubject e)
                    {
                        // Encoded and copied per subject into the still-open stream, between the
                        // opening and closing tags.
                        byte[] ClsSubjectArray = System.Text.Encoding.UTF8.GetBytes(e.GetXml());
                        using (System.IO.MemoryStream inputStream = new System.IO.MemoryStream(ClsSubjectArray))
                        {
                            inputStream.CopyTo(outputStream);
                        }
                    });
                }

                byte[] ClsTempEndArray = System.Text.Encoding.UTF8.GetBytes("</ClsTemp>");
                using (System.IO.MemoryStream inputStream = new System.IO.MemoryStream(ClsTempEndArray))
                {
                    inputStream.CopyTo(outputStream);
                }

            }

        }

    }

    public class ClsSubject
    {
        public ClsSubject()
        {

        }

        public ClsSubject(int id, string name, int marks)
        {
            this.cId = id;
            this.cName = name;
            this.cMarks = marks;
        }
        /// <summary>
        /// These serializer attributes only affect XmlSerializer. GetXml below builds its text by
        /// hand and ignores them, writing cName as an attribute named Name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int cId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Name")]
        public string cName { get; set; }
        public int cMarks { get; set; }
        public string GetXml()
        {

            StringBuilder sbClsSubject = new StringBuilder();
            // The mark is an int and is written unescaped. The leading space separates each
            // subject from the text before it.
            sbClsSubject.Append(" <ClsSubject id='" + this.cId + "' Name='" + SecurityElement.Escape(this.cName) + "' cMark='" + this.cMarks + "'  ></ClsSubject>");
            return sbClsSubject.ToString();
        }

    }
}
