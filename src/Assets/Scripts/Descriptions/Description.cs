using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Requirements;
using Modifiers;

public class Description {
	public int id;
	public string[] tags = new string[0];

	private Item.Purchasable purchasable;

	public virtual void InitializeFromXml(XmlElement element) {
		id = ParseIntXmlAttribute(element, "id", 0);
		string tagList = ParseStringXmlAttribute(element, "tags", null);
		if (tagList != null) {
			tags = tagList.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}

	public bool HasTag(string tag) {
		return Array.IndexOf(tags, tag) >= 0;
	}

	public void SetPurchasableCost(int cost) {
		purchasable = new Item.Purchasable();
		purchasable.cost = cost;
	}

	public bool IsPurchasable() {
		return purchasable != null;
	}

	public int cost {
		get {
			return purchasable != null ? purchasable.cost : 0;
		}
	}

	public Item.BaseItem CreateItem() {
		return new Item.BaseItem(this);
	}

	protected bool ParseBoolXmlAttribute(XmlElement element, string name, bool defaultValue) {
		return element.HasAttribute(name) ? bool.Parse(element.GetAttribute(name)) : defaultValue;
	}

	protected int ParseIntXmlAttribute(XmlElement element, string name, int defaultValue) {
		return element.HasAttribute(name) ? int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : defaultValue;
	}

	protected float ParseFloatXmlAttribute(XmlElement element, string name, float defaultValue) {
		return element.HasAttribute(name) ? float.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : defaultValue;
	}

	protected string ParseStringXmlAttribute(XmlElement element, string name, string defaultValue) {
		return element.HasAttribute(name) ? element.GetAttribute(name) : defaultValue;
	}

	protected string ParseStringFromChildXmlElement(XmlElement element, string name, string defaultValue = null) {
		XmlElement child = element[name];
		return child != null ? child.InnerText.Trim() : defaultValue;
	}

	protected int ParseIntFromChildXmlElement(XmlElement element, string name, int defaultValue) {
		XmlElement child = element[name];
		return child != null ? int.Parse(child.InnerText, CultureInfo.InvariantCulture) : defaultValue;
	}

	protected bool ParseBoolFromChildXmlElement(XmlElement element, string name, bool defaultValue) {
		XmlElement child = element[name];
		return child != null ? bool.Parse(child.InnerText.Trim()) : defaultValue;
	}

	protected string[] ParseStringsFromChildXmlElement(XmlElement element, string name) {
		List<string> strings = new List<string>();
		foreach (XmlNode node in element.ChildNodes) {
			if (node is XmlElement && node.Name == name) {
				strings.Add(node.InnerText.Trim());
			}
		}
		return strings.ToArray();
	}

	protected RequirementGroup ParseRequirementGroupFromChildXmlElement(XmlElement element, string name) {
		XmlElement child = element[name];
		if (child == null) {
			return null;
		}
		RequirementGroup requirementGroup = new RequirementGroup();
		requirementGroup.type = requirementGroup.ParseRequirementGroupTypeXmlAttribute(child, "type");
		requirementGroup.InitializeFromXml(child);
		return requirementGroup;
	}

	protected ValueModifier[] ParseValueModifiersFromChildXmlElement(XmlElement element, string name) {
		XmlElement child = element[name];
		if (child == null) {
			return null;
		}
		List<ValueModifier> modifiers = new List<ValueModifier>();
		foreach (XmlNode node in child.ChildNodes) {
			ValueModifier modifier = node is XmlElement ? XmlToTypeMappings.CreateInstanceFromXmlName(node.Name) as ValueModifier : null;
			if (modifier != null) {
				modifier.InitializeFromXml((XmlElement)node);
				modifiers.Add(modifier);
			}
		}
		return modifiers.ToArray();
	}
}
