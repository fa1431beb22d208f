/*
 * Owns the single loaded save XDocument and its file path, and routes reads and writes through
 * XPath helpers. Loading parses the file into xDoc. The helpers then select, update, add, replace
 * or remove elements in memory, using the whole document when no context node is given. Saving
 * first backs up the file on disk through Common_Class and then overwrites it. Most failures come
 * back as return values, such as false, null, an empty string or an error message, rather than as
 * exceptions.
 */
namespace Sage;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;



public class docController
{
	/// <summary>
	/// Path used by both reload and save. load_Document sets it even when the file does not exist.
	/// </summary>
	public string xDoc_File;
	public XDocument xDoc;

	#region XmlDocument

	public string saveDocument()
	{
		if (xDoc == null)
			return "xDoc is null";

		// The backup runs before the try, so the file is copied while still intact; an exception
		// from the backup itself is not caught here.
		ClassBuilders._Common_Class.backupFile(xDoc_File);
		try
		{
			xDoc.Save(xDoc_File);
			// An empty string signals success; otherwise the exception message is returned.
			return "";
		}
		catch (Exception ex)
		{
			return ex.Message.ToString();
		}
	}

	public string saveDocumentNF()
	{
		if (xDoc == null)
			return "xDoc is null";

		ClassBuilders._Common_Class.backupFile(xDoc_File);
		try
		{
			// Same as saveDocument, but writes the XML without indentation or line breaks.
			xDoc.Save(xDoc_File, SaveOptions.DisableFormatting);
			return "";
		}
		catch (Exception ex)
		{
			return ex.Message.ToString();
		}
	}

	public void load_Document(string fleName = "")
	{
		xDoc_File = fleName;
		// When the file is missing, xDoc keeps any previously loaded document while xDoc_File
		// already points to the new name.
		if (!File.Exists(xDoc_File))
			return;
		xDoc = XDocument.Parse(File.ReadAllText(xDoc_File));
	}

	public void reloadDocument()
	{
		if (xDoc == null)
			return;
		// Rereads xDoc_File from disk, discarding unsaved edits, and does nothing before a first
		// successful load.
		xDoc = XDocument.Load(xDoc_File);
	}

	public XNamespace xsiXNamespace()
	{
		XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
		return xsi;
	}

	public XNamespace xsdXNamespace()
	{
		XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
		return xsd;
	}

	#endregion


	#region Node Read/Update

	public bool nodeUpdate(string node, string value, XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			// Only the first element matching the path is updated. A missing element returns
			// false, and nothing is created.
			if (xNode.XPathSelectElement(node) != null)
			{
				xNode.XPathSelectElement(node).Value = value;
				return true;
			}
			else
			{
				return false;
			}

		}
		catch (Exception ex)
		{
			return false;
		}
	}

	/// <summary>
	/// Sets the text of the given element itself. With no node, the document is not an element, so
	/// the cast fails and false is returned.
	/// </summary>
	public bool nodeUpdate(string value, XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			((XElement)xNode).Value = value;
			return true;
		}
		catch (Exception ex)
		{
			return false;
		}
	}

	public string nodeValue(string node, string DefaultValue = "", XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			string nResult = "";
			// For example, nodeValue("happiness", "-1", node) returns -1 when node has no
			// happiness child, while a malformed path returns null rather than the default.
			nResult = xNode.XPathSelectElement(node)?.Value == null ? DefaultValue : xNode.XPathSelectElement(node)?.Value;

			return nResult;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public string nodeValue(XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			return ((XElement)xNode)?.Value;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public string nodeInnerXml(XNode node)
	{
		// Returns the serialized XML of the node's children without its own start and end tags.
		using (XmlReader reader = node.CreateReader())
		{
			reader.MoveToContent();
			return reader.ReadInnerXml();
		}
	}

	public string attributeValue(string attribute = "", XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			foreach (XAttribute attr in ((XElement)xNode).Attributes())
			{
				// Compares local names only, so an xsi:type and a plain type attribute both match
				// type, and the first match in document order wins.
				if (attr.Name.LocalName == attribute)
				{
					return attr.Value;
				}
			}
			return "";
		}
		catch (Exception ex)
		{
			return "";
		}
	}

	public string attributeValue(int index = -1, XNode xNode = null)
	{
		// The index is 1-based: 1 returns the first attribute, -1 returns null, and 0 or a value
		// past the count returns an empty string.
		if (index == -1)
		{
			return null;
		}

		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			int i = 0;
			foreach (XAttribute attr in ((XElement)xNode).Attributes())
			{
				i++;

				if (i == index)
				{
					return attr.Value;
				}
			}
			return "";
		}
		catch (Exception ex)
		{
			return "";
		}
	}

	public string attributeValue(string attribute = "", string XNamespaceString = "", XNode xNode = null)
	{
		XNamespace xsi;
		if (XNamespaceString != "")
		{
			xsi = XNamespaceString;
		}
		else
		{
			xsi = xsiXNamespace();
		}

		if (attribute == "")
		{
			return null;
		}

		if (xNode == null)
		{
			xNode = xDoc;
		}


		try
		{
			// The null-conditional guards only the element. An absent attribute throws on .Value,
			// and that is reported as null; with no namespace string given, the xsi namespace is
			// used.
			return ((XElement)xNode)?.Attribute(xsi + attribute).Value;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public XNode nodeReturn(string node, XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			// Returns the first match only, or null when nothing matches or the path is invalid.
			return xNode.XPathSelectElement(node);
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public IEnumerable<XNode> nodesReturn(string node, XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			IEnumerable<XNode> xnodes = xNode.XPathSelectElements(node);
			return xnodes;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public void nodeDelete(string node, XNode xNode = null)
	{
		if (xNode == null)
		{
			xNode = xDoc;
		}

		try
		{
			// Deletes only the first match. When nothing matches, nodeReturn gives null and the
			// call does nothing.
			nodeDelete(nodeReturn(node, xNode));
		}
		catch (Exception ex)
		{

		}
	}

	public void nodeDelete(XNode node)
	{
		if (node == null)
			return;
		try
		{
			node.Remove();
		}
		catch (Exception ex)
		{

		}

	}

	public XNode nodeReplace(XNode newNode, XNode node)
	{
		try
		{
			// The new node takes the old node's position, and the old node is left detached.
			node.ReplaceWith(newNode);
			return newNode;
		}
		catch (Exception ex)
		{
			Debug.Print(ex.Message);
			return null;
		}
	}

	public XNode nodeReplace(string newNodestr, XNode node)
	{
		XElement newNode;
		try
		{
			// Parsing happens before replacing, so malformed XML leaves the document unchanged and
			// returns null.
			newNode = XElement.Parse(newNodestr);
			((XElement)node).ReplaceWith(newNode);
			return newNode;
		}
		catch (Exception ex)
		{
			Debug.Print(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Appends newNode as the last child of node; a null or non-container node yields null.
	/// </summary>
	public XNode nodeAdd(XNode newNode, XNode node)
	{
		try
		{
			((XContainer)node).Add(newNode);
			return newNode;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public XNode nodeCreate(string nodeName)
	{
		try
		{
			// The element is created detached and with no namespace. It joins the document only
			// when passed to nodeAdd or nodeReplace.
			return new XElement(nodeName);
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public XNode nodeReadString(string NodeString)
	{
		try
		{
			// Returns the root element of the parsed string, or null when the string is not
			// well-formed XML.
			return XDocument.Parse(NodeString).Root;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	#endregion

}
