using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.XPath;

/// <summary>
/// Reads a master list from XML: one element per entry under the root, each attribute setting the
/// entry's field or property of that name, each child element filling a nested object the same way,
/// or an array with an item for each of its elements. Arrays in attributes are comma-separated; other
/// values are parsed to the member's type.
/// </summary>
public static class MasterListReader
{
	private const BindingFlags MEMBER_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static T Read<T, E>(string xml) where T : MasterList<T, E>, new() where E : MasterListEntry, new()
	{
		T masterList = new T();
		XPathNavigator root = new XPathDocument(new StringReader(xml)).CreateNavigator();
		foreach (XPathNavigator row in root.Select("/*/*"))
		{
			E entry = new E();
			Fill(entry, row);
			masterList.AddEntry(entry);
		}
		return masterList;
	}

	/// <summary>
	/// Reads the elements under the root, one E each.
	/// </summary>
	public static E[] ReadArray<E>(string xml)
	{
		return (E[])ReadArray(typeof(E), new XPathDocument(new StringReader(xml)).CreateNavigator().SelectSingleNode("/*"));
	}

	private static Array ReadArray(Type type, XPathNavigator node)
	{
		XPathNodeIterator children = node.SelectChildren(XPathNodeType.Element);
		Array array = Array.CreateInstance(type, children.Count);
		while (children.MoveNext())
		{
			object item = Activator.CreateInstance(type);
			Fill(item, children.Current);
			array.SetValue(item, children.CurrentPosition - 1);
		}
		return array;
	}

	private static void Fill(object target, XPathNavigator node)
	{
		XPathNavigator attribute = node.Clone();
		if (attribute.MoveToFirstAttribute())
		{
			do
			{
				string text = attribute.Value;
				SetMember(target, attribute.Name, type => Parse(type, text));
			}
			while (attribute.MoveToNextAttribute());
		}
		foreach (XPathNavigator child in node.SelectChildren(XPathNodeType.Element))
		{
			SetMember(target, child.Name, type =>
			{
				if (type.IsArray)
					return ReadArray(type.GetElementType(), child);
				object value = Activator.CreateInstance(type);
				Fill(value, child);
				return value;
			});
		}
	}

	private static void SetMember(object target, string name, Func<Type, object> read)
	{
		for (Type type = target.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, MEMBER_FLAGS);
			if (field != null)
			{
				field.SetValue(target, read(field.FieldType));
				return;
			}
			PropertyInfo property = type.GetProperty(name, MEMBER_FLAGS);
			if (property != null)
			{
				property.SetValue(target, read(property.PropertyType));
				return;
			}
		}
	}

	private static object Parse(Type type, string text)
	{
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type.IsArray)
		{
			string[] items = text.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue(Parse(type.GetElementType(), items[i].Trim()), i);
			return array;
		}
		if (typeof(IConvertible).IsAssignableFrom(type))
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		return type.GetMethod("Parse", new Type[] { typeof(string) }).Invoke(null, new object[] { text });
	}
}
