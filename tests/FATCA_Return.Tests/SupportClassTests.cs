/*
 * Each test drives one helper directly: two use the test database, one works on an in-memory
 * XElement, and one writes a temp file and loads it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace FATCA_Return.Tests
{
    /// <summary>The return lookup, the Part B reader, the XML reorder and the record writer.</summary>
    public class SupportClassTests
    {
        [Fact]
        public void ReturnLookupGivesItsConnectionBack()
        {
            int before = ConnectionsOnServer();

            for (int i = 0; i < 20; i++)
                Assert.Equal("Form 61B", new ClsReturn().FunPubSelect(1001).PropPubStrName);

            // A connection given back to the pool is taken again by the next lookup.
            Assert.InRange(ConnectionsOnServer() - before, 0, 2);
        }

        private static int ConnectionsOnServer()
        {
            return Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = 'fatca'"));
        }

        [Fact]
        public void PartBReaderSizesItsTableToTheResult()
        {
            // Yields "1 AS c1, 2 AS c2, …, 40 AS c40"; the UNION ALL of two such selects gives 2
            // rows of 40 columns, so the last cell holds "40".
            string columns = string.Join(", ", Enumerable.Range(1, 40).Select(i => i + " AS c" + i));

            string[,] rows = new ClsCommon().FunPubDTQueryOnExcelWithDatareaderPartB("", "SELECT " + columns + " UNION ALL SELECT " + columns);

            Assert.Equal(2, rows.GetLength(0));
            Assert.Equal(40, rows.GetLength(1));
            Assert.Equal("40", rows[1, 39]);
        }

        [Fact]
        public void ReorderKeepsTheChildrenOfAnElementWithNoTable()
        {
            XElement root = XElement.Parse("<Root><Unknown><A>1</A><B>2</B></Unknown></Root>");

            // An empty DataSet has no table named Unknown, so the element's children must come
            // back as A then B, untouched.
            new ClsDataSetExt().ReorderXDocByDSOrdinal(new DataSet(), root);

            Assert.Equal(new[] { "A", "B" }, root.Element("Unknown").Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void RecordFileIsWellFormedWithOrWithoutSubjects()
        {
            string file = Path.Combine(Path.GetTempPath(), "fatca-record-" + Guid.NewGuid().ToString("N") + ".xml");

            // The ampersand in the name must be escaped for the file to load back as XML.
            new ClsTemp(1, "Rao & Sons", "1 Road", 5, "a@b.in", new List<ClsSubject> { new ClsSubject(7, "Maths", 90) }).GetXml(file);
            XElement record = XElement.Load(file);
            Assert.Equal("Rao & Sons", (string)record.Attribute("Name"));
            Assert.Equal("Maths", (string)record.Element("ClsSubject").Attribute("Name"));
            File.Delete(file);

            // The overload without a subject list, with a non-ASCII name that must survive the
            // write and reload.
            new ClsTemp(2, "Müller", "1 Road", 5, "m@b.in").GetXml(file);
            Assert.Equal("Müller", (string)XElement.Load(file).Attribute("Name"));
            File.Delete(file);
        }
    }
}
