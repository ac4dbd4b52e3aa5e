/*
 * Reorders the child elements of an XML tree to follow the column order of a DataSet, with
 * optional overrides from a CustOrdinal.xml file. InitXDoc loads that file for a return and must
 * run before ReorderXDocByDSOrdinal if the overrides are wanted; otherwise XDoc stays null and
 * only DataSet ordinals apply. ReorderXDocByDSOrdinal walks the tree depth-first, and
 * ReorderXmlByDSOrdinal rebuilds each element's children from the DataTable that has the same name
 * as that element. GetTagNameByClmnNTbl substitutes child-table names for columns that link to
 * those tables.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using System.Data;

namespace FATCA_Return
{
    class ClsDataSetExt
    {
        XDocument XDoc;
        /// <summary>
        /// Returns this instance so the call can be chained straight into ReorderXDocByDSOrdinal.
        /// </summary>
        public ClsDataSetExt InitXDoc(string ReturnId)
        {
            XDoc = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "\\" + ConfigurationManager.AppSettings["Path"] + ReturnId + "\\" + "CustOrdinal.xml");
            return this;
        }        

        public XElement ReorderXDocByDSOrdinal(DataSet Ds, XElement XEle)
        {
            for (int colNum = 0; colNum < XEle.Elements().Count(); colNum++)
            {
                XElement ChildXEle;

                ChildXEle = XEle.Elements().ElementAt(colNum);

                // The child's own children are reordered before its descendants are visited.
                ChildXEle = ReorderXmlByDSOrdinal(Ds, ChildXEle);

                if (ChildXEle.HasElements)
                {
                    ChildXEle = ReorderXDocByDSOrdinal(Ds, ChildXEle);
                }

                // Adding the result after the element at colNum and then removing that element
                // leaves exactly one child at colNum, so later indexes do not shift.
                XEle.Elements().ElementAt(colNum).AddAfterSelf(ChildXEle);
                XEle.Elements().ElementAt(colNum).Remove();

            }
            return XEle;
        }

        private XElement ReorderXmlByDSOrdinal(DataSet Ds, XElement XEle)
        {
            
            List<string> TagNames;

            List<XElement> ListElements = XEle.Elements().ToList();

            // The element's local name selects the DataTable. An element with no table of that
            // name keeps its children unchanged.
            DataTable Dt = Ds.Tables[XEle.Name.LocalName];   
            
            if (Dt != null)
            {
                // Children are detached here and added back below only if a tag name matches, so a
                // child whose name appears in no tag list is dropped.
                XEle.Elements().Remove();
                TagNames = new List<string>();
                // Add Tags and Columns of DataTable to a List & sort by Ordinal of Dataset
                foreach (DataColumn Clmn in Dt.Columns.OfType<DataColumn>().OrderBy(a => a.Ordinal))
                {
                    // Columns are taken in ascending Ordinal order, and each column adds its own
                    // name or the names of the child tables it links to.
                    TagNames.AddRange(GetTagNameByClmnNTbl(Clmn, Dt));
                }

                if (XDoc != null)
                {
                    // Select the matching <Row> entries from XML
                    foreach (XElement XEleSelRow in XDoc.Descendants("Row").Where(a => a.Attribute("TblName").Value == Dt.TableName).OrderBy(b => int.Parse(b.Attribute("Order").Value)))
                    {
                        TagNames.Remove(XEleSelRow.Attribute("Clmn").Value);
                        TagNames.Insert(int.Parse(XEleSelRow.Attribute("Order").Value), XEleSelRow.Attribute("Clmn").Value);
                    }
                }

                // Join TagNames List<String> & ListElements List<Xelement>
                var JoinedList = TagNames.Join(ListElements,
                                    DTClmn => DTClmn,
                                    XEleChild => XEleChild.Name.LocalName,
                                    (DTClmn, XEleChild) => XEleChild);

                if (JoinedList != null)
                {
                    foreach (XElement s in JoinedList)
                    {
                        XEle.Add(s);
                    }
                }
            }
            
            return XEle;
        }

        /// <summary>
        /// Collects the names of child tables whose relation from Dt has a child column with the
        /// same name as Clmn, in relation order. For example, a column feeding relations to X and Y
        /// yields [X, Y].
        /// </summary>
        private IEnumerable<string> GetTagNameByClmnNTbl(DataColumn Clmn, DataTable Dt)
        {
            List<string> LstStr = new List<string>();
            foreach (DataRelation DRel in Dt.ChildRelations)
            {
                foreach (DataColumn ChildClmn in DRel.ChildColumns)
                {
                    if (ChildClmn.ColumnName == Clmn.ColumnName)
                    {
                        LstStr.Add(DRel.ChildTable.TableName);
                    }
                }

            }
            // If no relation uses the column, its own name is the only tag.
            if (LstStr.Count == 0)
            {
                LstStr.Add(Clmn.ColumnName);
            }
            return LstStr;
        }
    }
}
