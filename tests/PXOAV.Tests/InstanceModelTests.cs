// The instance model on the element tree — load, save, element paths, Clone and
// AddDefinitionClass.
using System.Linq;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using Xunit;

namespace PXOAV.Tests
{
	public class InstanceModelTests
	{
		readonly Kb m_Kb = new Kb();
		readonly Transaction m_Customer;
		/// <summary>
		/// Built once in the constructor and saved, so each test (on its own class instance) starts
		/// from the same saved tree.
		/// </summary>
		readonly PatternInstance m_Instance;

		/// <summary>
		/// An instance tree written by hand: values, a definition with two attributes, two classes.
		/// </summary>
		public InstanceModelTests()
		{
			m_Customer = m_Kb.Transaction("Customer", "CustomerId");
			// The tree is written element by element, not through PXOAVInstance, so loading is
			// checked against raw attribute values.
			m_Instance = new PatternInstance(m_Kb.Model, PXOAVPattern.Id) { Name = "Customer", KBObject = m_Customer };
			PatternInstanceElement root = m_Instance.PatternPart.RootElement;
			// generateSD is set explicitly, while generateWeb keeps its default; the save check
			// below tells the two apart.
			root.Attributes["generateSD"] = true;

			PatternInstanceElement values = root.Children["values"];
			values.Attributes["parentTransactionReference"] = new KBObjectReference(m_Customer);
			values.Attributes["transactionPrefix"] = "Cust";
			values.Children["Editor"].Attributes["type"] = "WebPanel";
			// Only AddAttributeValue gets a name; DeleteAttributeValue keeps its default and reads
			// back as "<default>".
			values.Children["AddAttributeValue"].Attributes["name"] = "NewValue";

			PatternInstanceElement definition = root.Children["definition"];
			definition.Attributes["parentTransactionReference"] = new KBObjectReference(m_Customer);
			definition.Attributes["subtypeGroupReference"] = new KBObjectReference(m_Kb.Save(new Group(m_Kb.Model), "CustomerSubtypes"));
			definition.Attributes["transactionPrefix"] = "CustDef";
			definition.Attributes["attributesPrefix"] = "CDef";
			definition.Attributes["allowDependencies"] = true;
			PatternInstanceElement attributes = definition.Children["Attributes"];
			PatternInstanceElement color = attributes.Children.AddNewElement("Attribute");
			color.Attributes["nameReference"] = new KBObjectReference(m_Kb.Attribute("CustomerColor"));
			color.Attributes["domainReference"] = new KBObjectReference(m_Kb.Save(new Domain(m_Kb.Model), "Color"));
			color.Attributes["descriptionReference"] = new KBObjectReference(m_Kb.Attribute("CustomerName"));
			PatternInstanceElement size = attributes.Children.AddNewElement("Attribute");
			size.Attributes["nameReference"] = new KBObjectReference(m_Kb.Attribute("CustomerSize"));
			// The second attribute has Key false and no domain or description.
			size.Attributes["key"] = false;

			PatternInstanceElement classes = root.Children["classes"];
			PatternInstanceElement first = classes.Children.AddNewElement("class");
			first.Attributes["code"] = "A";
			first.Attributes["description"] = "Alpha";
			first.Attributes["condition"] = "Customer.Type=1";
			// The second class sets only its code; its description and condition keep their
			// defaults, and the condition reads as "".
			classes.Children.AddNewElement("class").Attributes["code"] = "B";
			m_Instance.Save();
		}

		/// <summary>
		/// A blank instance on the same transaction, used as the target for SaveTo.
		/// </summary>
		PatternInstance NewInstance()
		{
			return new PatternInstance(m_Kb.Model, PXOAVPattern.Id) { Name = "Customer", KBObject = m_Customer };
		}

		[Fact]
		public void InstanceLoadsEveryValueAndSavesOnlyExplicitOnes()
		{
			PXOAVInstance oav = new PXOAVInstance(m_Instance);

			Assert.Equal(m_Instance.Id, oav.Id);
			Assert.Same(m_Customer, oav.ParentObject);
			Assert.True(oav.GenerateSD);
			// GenerateWeb and AttributeReferenceAsSubtype were never set and read as their default
			// true.
			Assert.True(oav.GenerateWeb);
			Assert.True(oav.AttributeReferenceAsSubtype);
			Assert.Same(m_Customer, oav.Values.ParentTransaction);
			Assert.Equal("Cust", oav.Values.TransactionPrefix);
			Assert.Equal("", oav.Values.AttributesPrefix);
			Assert.Equal("WebPanel", oav.Values.Editor.Type);
			Assert.Equal("<default>", oav.Values.Editor.Name);
			Assert.True(oav.Values.Editor.IsInTab);
			Assert.Equal("NewValue", oav.Values.AddAttributeValue.Name);
			Assert.Equal("<default>", oav.Values.DeleteAttributeValue.Name);
			DefinitionTransactionElement definition = oav.Definition;
			Assert.Equal("Customer", definition.ParentTransactionName);
			Assert.Equal("CustomerSubtypes", definition.SubtypeGroupName);
			Assert.Equal("CustDef", definition.TransactionPrefix);
			Assert.Equal("CDef", definition.AttributesPrefix);
			Assert.True(definition.AllowDependencies);
			AttributeElement[] attributes = definition.Attributes.Attributes.ToArray();
			Assert.Equal(new[] { "CustomerColor", "CustomerSize" }, attributes.Select(a => a.NameName));
			Assert.Equal("Color", attributes[0].DomainName);
			Assert.Equal("CustomerName", attributes[0].DescriptionName);
			Assert.True(attributes[0].Key);
			Assert.Null(attributes[1].Domain);
			Assert.False(attributes[1].Key);
			Assert.Equal(new[] { "A", "B" }, oav.Classes.Select(c => c.Code));
			Assert.Equal("Alpha", oav.Classes[0].Description);
			Assert.Equal("Customer.Type=1", oav.Classes[0].Condition);
			Assert.Equal("", oav.Classes[1].Condition);

			PatternInstance saved = NewInstance();
			oav.SaveTo(saved);
			PatternInstanceElement root = saved.PatternPart.RootElement;
			// Explicit values are written, while defaults stay marked as default even though they
			// still read back, as the Editor name "<default>" shows.
			Assert.False(root.Attributes.IsPropertyDefault("generateSD"));
			Assert.True(root.Attributes.IsPropertyDefault("generateWeb"));
			Assert.True(root.Children["values"].Attributes.IsPropertyDefault("attributesPrefix"));
			Assert.True(root.Children["values"].Children["Editor"].Attributes.IsPropertyDefault("name"));
			Assert.Equal("<default>", root.Children["values"].Children["Editor"].Attributes.GetPropertyValue<string>("name"));
			PatternInstanceElement[] savedAttributes = root.Children["definition"].Children["Attributes"].Children.ToArray();
			Assert.True(savedAttributes[0].Attributes.IsPropertyDefault("key"));
			Assert.False(savedAttributes[0].Attributes.IsPropertyDefault("domain"));
			Assert.False(savedAttributes[1].Attributes.IsPropertyDefault("key"));
			Assert.True(savedAttributes[1].Attributes.IsPropertyDefault("domain"));
			Assert.True(root.Children["classes"].Children.Last().Attributes.IsPropertyDefault("description"));

			PXOAVInstance again = PXOAVInstance.FastLoad(saved);
			Assert.Equal("Cust", again.Values.TransactionPrefix);
			Assert.Equal("CustomerSubtypes", again.Definition.SubtypeGroupName);
			Assert.Equal("CustomerName", again.Definition.Attributes.Attributes.First().DescriptionName);
			PatternInstance savedAgain = NewInstance();
			again.SaveTo(savedAgain);
			// A second load and save gives XML identical to the first save, so the round trip is
			// stable.
			Assert.Equal(saved.PatternPart.ToXmlDocument().OuterXml, savedAgain.PatternPart.ToXmlDocument().OuterXml);
		}

		[Fact]
		public void GetElementResolvesElementPaths()
		{
			PXOAVInstance oav = PXOAVInstance.FastLoad(m_Instance);
			PatternInstanceElement root = m_Instance.PatternPart.RootElement;
			PatternInstanceElement editor = root.Children["values"].Children["Editor"];
			PatternInstanceElement secondAttribute = root.Children["definition"].Children["Attributes"].Children.ElementAt(1);
			PatternInstanceElement secondClass = root.Children["classes"].Children.ElementAt(1);

			// Repeated elements carry a 1-based index in brackets, so the second class is
			// class[2].
			Assert.Equal("instance/values/Editor", editor.InternalPath);
			// GetElement returns the very object held by the model, not a new one.
			Assert.Same(oav.Values.Editor, oav.GetElement<EditorWebpanelElement>(editor));
			Assert.Equal("instance/definition/Attributes/Attribute[2]", secondAttribute.InternalPath);
			Assert.Same(oav.Definition.Attributes.Attributes.ElementAt(1), oav.GetElement<AttributeElement>(secondAttribute));
			Assert.Equal("instance/classes/class[2]", secondClass.InternalPath);
			Assert.Same(oav.Classes[1], oav.GetElement<DefinitionClassElement>(secondClass));
			Assert.Same(oav.Classes, oav.GetElement<DefinitionClassesElement>(root.Children["classes"]));

			// An element added after loading has no model object, so GetElement returns null
			// rather than throwing.
			PatternInstanceElement thirdClass = root.Children["classes"].Children.AddNewElement("class");
			Assert.Equal("instance/classes/class[3]", thirdClass.InternalPath);
			Assert.Null(oav.GetElement<DefinitionClassElement>(thirdClass));
		}

		[Fact]
		public void GetElementRejectsWrongRootUnknownChildAndWrongClass()
		{
			PXOAVInstance oav = PXOAVInstance.FastLoad(m_Instance);
			PatternInstanceElement root = m_Instance.PatternPart.RootElement;
			PatternInstanceElement settingsElement = PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition).PatternPart.RootElement.Children["Suffixs"];

			// An element from the settings tree does not belong to this instance, so it is
			// rejected.
			Assert.Throws<PatternInstanceException>(() => oav.GetElement<object>(settingsElement));
			Assert.Throws<PatternInstanceException>(() => oav.GetElement<object>(root.Children["unknown"]));
			Assert.Throws<PatternInstanceException>(() => oav.GetElement<object>(root.Children["values"].Children["Unknown"]));
			// Unknown child names are rejected at the root, under values, and under classes.
			Assert.Throws<PatternInstanceException>(() => oav.GetElement<object>(root.Children["classes"].Children["other"]));
			// The path is valid, but the requested type does not match the Editor object, so the
			// call throws.
			Assert.Throws<PatternInstanceException>(() => oav.GetElement<ProcedureElement>(root.Children["values"].Children["Editor"]));
		}

		[Fact]
		public void CloneCopiesAsExplicitValuesAndAddDefinitionClassAppends()
		{
			PXOAVInstance oav = PXOAVInstance.FastLoad(m_Instance);

			// Clone makes new element objects whose Parent is the clone.
			PXOAVInstance clone = oav.Clone();
			Assert.NotSame(oav.Definition, clone.Definition);
			Assert.Same(clone, clone.Definition.Parent);
			Assert.Equal("CustomerSubtypes", clone.Definition.SubtypeGroupName);
			Assert.Equal("CustomerSize", clone.Definition.Attributes.Attributes.ElementAt(1).NameName);
			Assert.Same(clone, clone.Classes[1].Parent);
			PatternInstance saved = NewInstance();
			clone.SaveTo(saved);
			// In the clone even default values are marked explicit, so generateWeb and
			// attributesPrefix are written on save.
			Assert.False(saved.PatternPart.RootElement.Attributes.IsPropertyDefault("generateWeb"));
			Assert.False(saved.PatternPart.RootElement.Children["values"].Attributes.IsPropertyDefault("attributesPrefix"));

			// The class is appended to the original only; the clone keeps its two classes, and the
			// new class's Code is "".
			DefinitionClassElement added = oav.AddDefinitionClass();
			Assert.Equal(3, oav.Classes.Count);
			Assert.Same(added, oav.Classes[2]);
			Assert.Same(oav, added.Parent);
			Assert.Equal("", added.Code);
			Assert.Equal(2, clone.Classes.Count);
			// Adding to a free-standing DefinitionClassesElement throws PatternInstanceException;
			// the class above was added through AddDefinitionClass on the instance.
			Assert.Throws<PatternInstanceException>(() => new DefinitionClassesElement().Add(new DefinitionClassElement()));
		}
	}
}
