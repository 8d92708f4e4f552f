/*
 * Wraps one XmlDocument and a file path. The constructors either build a new document with a
 * declaration and a root element, or load one from a path or a stream. Members select nodes by
 * XPath to read text and attributes, append elements, set values and remove nodes or attributes.
 * Edits stay in memory until SaveNoClose or SaveAndClose writes to strXmlFile, but both
 * AddAttribute overloads and SaveDataTableToNode save on their own. DataTable helpers pass table
 * data through DataSet.ReadXml and WriteXml, either to a separate file or into child elements of a
 * node. After SaveAndClose or Close the document is null until XmlDoc is set again.
 */
using System;
using System.Data;//DataTable
using System.Xml; //c#.net开发 XmlDocument
using System.Collections;
using System.IO; //Directories
using System.Windows.Forms;

using App.Text;

namespace MitaVik.WinFormUI
{
    public class XmlHelper
    {
        /// <summary>
        /// Both save methods write here. The stream constructor leaves it null, so set StrXmlFile
        /// before saving a document loaded from a stream.
        /// </summary>
        private string strXmlFile; //完整XML文档名 包括路径
        /// <summary>
        /// This public field and the XmlDoc property expose the same document, so a replacement
        /// through either one is seen by every method.
        /// </summary>
        public XmlDocument xmlDoc = new XmlDocument();

        //0.1 构造函数创建XML文档
        public XmlHelper(string strXmlFile, string rootNodeName)
        {
            this.strXmlFile = strXmlFile;
            try
            {
                // The declaration is appended before the root because XmlDocument accepts it only
                // as the first child.
                XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration(EncodedStrings.GetString46(), EncodedStrings.GetString47(), null);
                xmlDoc.AppendChild(xmlDeclaration);

                // The new document lives only in memory and does not touch the file until a save
                // method runs.
                XmlNode root = xmlDoc.CreateElement(rootNodeName);
                xmlDoc.AppendChild(root);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //0.2 构造函数读取XML文档
        public XmlHelper(string strXmlFile)
        {
            this.strXmlFile = strXmlFile;

            try
            {
                // A missing file or malformed XML makes Load throw, and the exception propagates
                // to the caller.
                xmlDoc.Load(strXmlFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 构造函数,通过流读取XML
        /// </summary>
        /// <param name="stream">文件流</param>
        public XmlHelper(Stream stream)
        {
            try
            {
                xmlDoc.Load(stream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }

        public String StrXmlFile
        {
            get { return strXmlFile; }
            set { strXmlFile = value; }
        }

        //1.1 取节点列表
        public XmlNodeList GetNodeList(string pathNode)
        {
            // An XPath that matches nothing yields an empty list, so callers can loop over the
            // result without a null check.
            XmlNodeList nodeList = null;
            try
            {
                XmlNodeList nodeTmp = this.xmlDoc.SelectNodes(pathNode);
                if (nodeTmp != null)
                    nodeList = nodeTmp;
            }
            catch (XmlException ex)
            {
                throw ex;
            }
            return nodeList;
        }

        //1.2 取节点的文本
        public String GetPathNodeValue(string pathNode)
        {
            // A missing node gives String.Empty, the same result as an existing node with no text.
            String strRet = String.Empty;
            try
            {
                XmlNode node = this.xmlDoc.SelectSingleNode(pathNode);
                if (node != null)
                    strRet = node.InnerText;
            }
            catch (XmlException xmle)
            {
                throw xmle;
            }
            return strRet;
        }

        //2.1 创建后插入到父节点的子节点的最后
        public void InsertNode(String mainNode, String childNode, string element, string elementValue)
        {
            // InsertNode("/r", "item", "name", "x") appends <item><name>x</name></item> under the
            // first match of /r. If mainNode matches nothing, xn is null and AppendChild throws
            // NullReferenceException, as in every InsertNode overload.
            XmlNode xn = xmlDoc.SelectSingleNode(mainNode);

            XmlElement xe1 = xmlDoc.CreateElement(childNode);
            xn.AppendChild(xe1);

            XmlElement xe2 = xmlDoc.CreateElement(element);
            xe2.InnerText = elementValue;
            xe1.AppendChild(xe2);
        }

        public void InsertNode(String mainNode, String node, string nodeValue, string attrib, string attribValue)
        {
            XmlNode xn = xmlDoc.SelectSingleNode(mainNode);

            // The attribute and text are set before the element is appended, so it enters the tree
            // complete.
            XmlElement xe = xmlDoc.CreateElement(node);
            xe.SetAttribute(attrib, attribValue);
            xe.InnerText = nodeValue;
            xn.AppendChild(xe);
        }

        public void InsertNode(String mainNode, String node, string nodeValue,
            string attrib1, string attribContent1, string attrib2, string attribContent2)
        {
            XmlNode xn = this.xmlDoc.SelectSingleNode(mainNode);
            XmlElement xe = this.xmlDoc.CreateElement(node);
            // If attrib1 and attrib2 are the same name, the second SetAttribute overwrites the
            // first.
            xe.SetAttribute(attrib1, attribContent1);
            xe.SetAttribute(attrib2, attribContent2);
            xe.InnerText = nodeValue;
            xn.AppendChild(xe);
        }

        public void InsertNode(String mainNode, String node, String nodeValue)
        {
            XmlNode xn = this.xmlDoc.SelectSingleNode(mainNode);
            XmlElement xe = this.xmlDoc.CreateElement(node);
            xe.InnerText = nodeValue;
            xn.AppendChild(xe);
        }

        public void InsertNode(String mainNode, int mainNodeIndex, String node, String nodeValue)
        {
            // Item takes the zero-based index among all matches in document order and returns null
            // when the index is past the end. SaveDataTableToNode uses this to reach the row
            // element it just appended.
            XmlNode xn = this.xmlDoc.SelectNodes(mainNode).Item(mainNodeIndex);
            XmlElement xe = this.xmlDoc.CreateElement(node);
            xe.InnerText = nodeValue;
            xn.AppendChild(xe);
        }

        public void InsertNode(String mainNode, String pathNode)
        {
            // This delegates to the three-argument overload, so the same no-match rule applies.
            this.InsertNode(mainNode, pathNode, EncodedStrings.GetString35());
        }

        public void  Replace(String pathNode, String nodeValue)
        {
            // Replace changes only the first match and throws when nothing matches. SetNodeValue
            // instead changes every match and does nothing on no match.
            this.xmlDoc.SelectSingleNode(pathNode).InnerText = nodeValue;
        }

        public void SetNodeValue(String pathNode, String nodeValue)
        {
            try
            {
                XmlNodeList nodeList = this.xmlDoc.SelectNodes(pathNode);
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                        node.InnerText = nodeValue;
                }
            }
            catch (XmlException xmle)
            {
                throw xmle;
            }
        }

        public void SetNodeAttributeValue(String pathNode, String nodeAttribute, String nodeAttributeValue)
        {
            try
            {
                // Only an attribute that already exists is changed. Matched nodes that lack it do
                // not gain it.
                XmlNodeList nodeList = this.xmlDoc.SelectNodes(pathNode);
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        XmlAttributeCollection attributes = node.Attributes;
                        for (int i = 0; i < attributes.Count; i++)
                        {
                            if (attributes.Item(i).Name == nodeAttribute)
                            {
                                attributes.Item(i).Value = nodeAttributeValue;
                                // Attribute names are unique within an element, so the scan can
                                // stop at the first hit.
                                break;
                            }
                        }
                    }
                }
            }
            catch (XmlException ex)
            {
                throw ex;
            }
        }

        /// <summary> 
        /// 判断XML文档是否存在指定节点 
        /// </summary> 
        /// <param name="node">要检索的节点</param> 
        /// <returns>true：存在；false：不存在</returns> 
        public bool ExistNode(string node)
        {
            if (this.xmlDoc.SelectSingleNode(node) == null)
                return false;

            return true;
        }

        public int SelectElements(string elementName)
        {
            // This counts elements by tag name anywhere in the document and does not treat the
            // argument as XPath.
            return xmlDoc.GetElementsByTagName(elementName).Count;
        }

        public void DeleteNode(string NodePath)
        {
            XmlNodeList nodeList = xmlDoc.SelectNodes(NodePath);
            if (nodeList != null)
            {
                // Every match is removed from its parent together with its whole subtree.
                foreach (XmlNode xn in nodeList)
                    xn.ParentNode.RemoveChild(xn);
            }
        }

        public void DeleteChildNode(string ParentPath)
        {
            XmlNodeList nodeList = xmlDoc.SelectNodes(ParentPath);
            if (nodeList != null)
            {
                // RemoveAll clears the attributes as well as the children but keeps the node
                // itself, so the path still resolves afterwards.
                foreach (XmlNode xn in nodeList)
                    xn.RemoveAll();
            }
        }

        public void DeleteAttribute(string NodePath, string NodeAttribute)
        {
            XmlNodeList xnlItem = xmlDoc.SelectNodes(NodePath);   //查找要删除的属性所在的节点。使用属性所在节点的位置标识
            if (xnlItem != null)
            {
                foreach (XmlNode xn in xnlItem)
                {
                    XmlAttributeCollection attributes = xn.Attributes;
                    for (int i = 0; i < attributes.Count; i++)
                    {
                        // On each matched node the attribute is removed by position, whatever its
                        // value.
                        if (attributes.Item(i).Name == NodeAttribute)
                        {
                            xn.Attributes.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        public void DeleteAttribute(string NodePath, string NodeAttribute, string NodeAttributeValue)
        {
            XmlNodeList xnlItem = xmlDoc.SelectNodes(NodePath);
            if (xnlItem != null)
            {
                foreach (XmlNode xn in xnlItem)
                {
                    XmlAttributeCollection attributes = xn.Attributes;
                    for (int i = 0; i < attributes.Count; i++)
                    {
                        // The attribute is removed only when both its name and its value match.
                        // Nodes whose value differs keep it.
                        if (attributes.Item(i).Name == NodeAttribute && attributes.Item(i).Value == NodeAttributeValue)
                        {
                            xn.Attributes.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        public int ChildCount(string pathNode)
        {
            try
            {
                // When the node is missing, the NullReferenceException lands in the catch and
                // yields -1, and an invalid XPath also yields -1. Text nodes count as children, so
                // <a>x</a> gives 1.
                return this.xmlDoc.SelectSingleNode(pathNode).ChildNodes.Count;
            }
            catch
            {
                return -1;
            }
        }

        public void SaveAndClose()
        {
            try
            {
                xmlDoc.Save(strXmlFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The document is dropped only after a successful save. If Save throws, this line is
            // skipped and the document stays usable.
            this.xmlDoc = null;
        }

        public void SaveNoClose()
        {
            try
            {
                xmlDoc.Save(strXmlFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Close()
        {
            // This discards the in-memory document without writing, so any unsaved edits are lost.
            this.xmlDoc = null;
        }

        public String GetNodeAttributeValue(String pathNode, string strAttribute)
        {
            // When the node or the attribute is missing, the result is this default, whereas the
            // three-argument overload falls back to String.Empty.
            string strValue = EncodedStrings.GetString35();
            try
            {
                XmlNode node = this.xmlDoc.SelectSingleNode(pathNode);
                if (node != null)
                {
                    XmlAttributeCollection attributes = node.Attributes;
                    for (int i = 0; i < attributes.Count; i++)
                    {
                        if (attributes.Item(i).Name == strAttribute)
                        {
                            strValue = attributes.Item(i).Value;
                            break;
                        }
                    }//for			
                }
            }
            catch (XmlException xmle)
            {
                throw xmle;
            }
            return strValue;
        }

        public String GetNodeAttributeValue(String pathNode, string strAttribute, string nodeValue)
        {
            string valueReturn = String.Empty;
            try
            {
                XmlNodeList nodeList = this.xmlDoc.SelectNodes(pathNode);
                if (nodeList != null)
                {
                    // Every match is scanned with no early exit, so the last node whose text
                    // equals nodeValue and carries the attribute wins: for <a id="1">x</a><a
                    // id="2">x</a> and "x" the result is "2".
                    foreach (XmlNode childNode in nodeList)
                    {
                        if (childNode.InnerText == nodeValue)
                        {
                            XmlAttributeCollection attributes = childNode.Attributes;
                            for (int i = 0; i < attributes.Count; i++)
                            {
                                if (attributes.Item(i).Name == strAttribute)
                                {
                                    valueReturn = attributes.Item(i).Value;
                                    break;
                                }
                            }//for	
                        }
                    }
                }
            }
            catch (XmlException xmle)
            {
                throw xmle;
            }
            return valueReturn;
        }

        public void AddAttribute(String NodePath, String NodeAttribute)
        {
            // The public overload forwards to the private path-based one, which saves the file
            // even when the path matches nothing.
            this.AddAttribute(NodePath, NodeAttribute, EncodedStrings.GetString35());
        }

        public void AddAttribute(XmlNode childXmlNode, String NodeAttribute, string NodeAttributeValue)
        {
            XmlAttribute attribute = xmlDoc.CreateAttribute(NodeAttribute);
            attribute.Value = NodeAttributeValue;
            childXmlNode.Attributes.Append(attribute);
            // Unlike the InsertNode overloads, this writes the file at once, so strXmlFile must
            // already be set.
            this.SaveNoClose();
        }

        //2.12 添加节点的属性
        private void AddAttribute(String pathNode, String NodeAttribute, string NodeAttributeValue)
        {
            try
            {
                XmlNode node = this.xmlDoc.SelectSingleNode(pathNode);
                if (node != null)
                {
                    XmlAttribute attribute = xmlDoc.CreateAttribute(NodeAttribute);
                    attribute.Value = NodeAttributeValue;
                    node.Attributes.Append(attribute);
                }
            }
            catch (XmlException xmle)
            {
                throw xmle;
            }
            this.SaveNoClose();
        }

        public DataTable ReadXmlFileToDataTable(string sXmlFile)
        {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(sXmlFile);
                // Any failure, including a file that yields no table, is caught and returns null
                // instead of an exception.
                return ds.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        //将dataTable数据写入xml文件    
        public bool SaveDataTableToXmlFile(DataTable dt, string sXmlFile)
        {
            if (dt == null)
                return false;

            try
            {
                DataSet ds = new DataSet();
                // A DataTable can belong to only one DataSet, so a copy is written; the table itself
                // may already be in another set, such as one saved before or read from a file.
                ds.Tables.Add(dt.Copy());
                // WriteSchema embeds the table schema, so column types survive when the file is
                // read back.
                ds.WriteXml(sXmlFile, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //取指定节点的子节点信息   
        public DataTable GetDatatable(string pathNode)
        {
            DataSet ds = new DataSet();
            // The selected node's outer XML is parsed as a DataSet and its first table returned.
            // For <list><row><a>1</a></row></list> this gives one row with column a = "1". A
            // missing node throws NullReferenceException.
            StringReader sr = new StringReader(this.xmlDoc.SelectSingleNode(pathNode).OuterXml);
            ds.ReadXml(sr);
            return ds.Tables[0];
        }

        public DataSet GetDataSet(string pathNode)
        {
            DataSet ds = new DataSet();
            XmlNodeList nodeList = this.xmlDoc.SelectNodes(pathNode);
            // Every match is read into the same DataSet, so tables with the same name from
            // different matches merge their rows.
            foreach (XmlNode node in nodeList)
            {
                StringReader sr = new StringReader(node.OuterXml);
                ds.ReadXml(sr);
            }
            return ds;
        }

        public bool SaveDataTableToNode(string parentPathNode, DataTable dt)
        {
            int rows = dt.Rows.Count;
            int cols = dt.Columns.Count;
            // The old children are cleared first, so the i-th appended row element is also the
            // i-th match in the indexed path below. This also strips the parent's attributes.
            DeleteChildNode(parentPathNode);
            // RemoveAll keeps the parent node, so this check fails only when the path matched
            // nothing to begin with.
            if (!ExistNode(parentPathNode))
                return false;

            for (int i = 0; i < rows; i++)
            {
                // Each row becomes one element named after the table and is appended under the
                // first match of the parent path.
                InsertNode(parentPathNode, dt.TableName);//添加一个任务节点
                for (int j = 0; j < cols; j++)
                {
                    // Column captions become child element names and cell values their text. A
                    // DBNull cell gives empty text, and 2 rows with 3 columns take 2 + 6
                    // InsertNode calls.
                    InsertNode(parentPathNode + EncodedStrings.GetString30() + dt.TableName,
                        i,
                        dt.Columns[j].Caption,
                        dt.Rows[i][j].ToString());
                }
            }
            // The result is written to strXmlFile before true is returned, so a failing save
            // throws instead of returning.
            SaveNoClose();
            return true;
        }

        public ArrayList GetDataTableColToArray(string parentPathNode, string colName)
        {
            ArrayList arr = new ArrayList();
            DataTable dt = GetDatatable(parentPathNode);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Values are trimmed. A column name absent from the table throws
                // ArgumentException.
                arr.Add(dt.Rows[i][colName].ToString().Trim());
            }
            return arr;
        }

        public void GetDataTableColToArray(string parentPathNode, string colName, ArrayList colArray)
        {
            // The values are appended to the caller's list, which is not cleared first, so
            // repeated calls accumulate entries.
            ArrayList returnCol = GetDataTableColToArray(parentPathNode, colName);
            for (int j = 0; j < returnCol.Count; j++)
            {
                colArray.Add(returnCol[j]);
            }
        }
    }
}
