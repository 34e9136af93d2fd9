// Names from the settings — OAVConfiguration lookups, element names and ObjectNames through
// the Prefixs templates and PXTools PanelName/FormatPanelName.
using System.Linq;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;
using Xunit;

namespace PXOAV.Tests
{
	public class NamingTests
	{
		readonly Kb m_Kb = new Kb();
		readonly PatternInstance m_Instance;

		/// <summary>
		/// The pattern applied to Customer (values prefixes "Customer"), then a definition with
		/// transaction prefix "&lt;default&gt;", attributes prefix "Def" and one attribute Color,
		/// saved and loaded again so every element knows its name.
		/// </summary>
		public NamingTests()
		{
			Transaction customer = m_Kb.Transaction("Customer", "CustomerId");
			m_Instance = m_Kb.Apply(customer);
			PXOAVInstance oav = PXOAVInstance.FastLoad(m_Instance);
			// Transaction prefix "<default>" falls back to the values prefix "Customer", while
			// attributes prefix "Def" starts the subtype names, as the asserts below show.
			oav.Definition = new DefinitionTransactionElement(customer) { TransactionPrefix = "<default>", AttributesPrefix = "Def" };
			oav.Definition.Attributes = new AttributesElement();
			oav.Definition.Attributes.AddAttribute().Name = m_Kb.Attribute("Color");
			// Written back to the instance so that Load re-reads the definition with its elements
			// named.
			oav.SaveTo(m_Instance);
		}

		/// <summary>
		/// Configure runs before each FastLoad, so the global configuration reflects any settings
		/// saved since the last call.
		/// </summary>
		PXOAVInstance Load()
		{
			m_Kb.Configure();
			return PXOAVInstance.FastLoad(m_Instance);
		}

		[Fact]
		public void ConfigurationLookupsComeFromTheDefaultsAndFollowAChange()
		{
			Load();
			OAVConfiguration config = GlobalOAVConfig.Config;

			// Suffix appends the configured text ("Cust" + "OAVA"), and Prefix fills the
			// "<Object>" slot of a template such as "Add<Object>".
			Assert.Equal("CustOAVA", config.Suffix("DefinitionAttributes", "Cust"));
			Assert.Equal("AddCustomer", config.Prefix("Add", "Customer"));
			Assert.Equal("Customer Attributes", config.Literal("DefinitionTransaction", "Customer"));
			Assert.Equal("OAVAttributeId", config.SystemAttribute("OAVAttributeId"));
			Assert.Equal("OAVAttributeValueCode", config.SystemAttribute("OAVAttributeValueCode"));
			Assert.Equal("SystemObjectOAVAttributeOrder", config.SystemAttribute("SystemObjectOAVAttributeOrder"));
			// The subtype name is prefix, subtype prefix and key: "Cust" + "OAVA" + "Id";
			// SystemObjectName has no subtype part ("CustName"), and unknown keys give "".
			Assert.Equal("CustOAVAId", config.SystemSubtypeAttribute("OAVAttributeId", "Cust"));
			Assert.Equal("", config.SystemAttribute("Unknown"));
			Assert.Equal("CustName", config.SystemSubtypeAttribute("SystemObjectName", "Cust"));
			Assert.Equal("1;5;6.2;12.2;13;14.4", config.EditBoxLengths("Numeric"));

			PXOAVSettings settings = PXOAVSettings.Get(m_Kb.Model);
			// The changed settings are saved into the pattern settings, and Load's Configure picks
			// them up without a cache reset.
			settings.Suffixs.DefinitionAttributes = "Attr";
			settings.SystemAttributes.OAVAttributeSubtypePrefix = "Sub";
			settings.Prefixs.Component = "Comp<Object>";
			settings.SaveTo(PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition));
			PXOAVInstance oav = Load();

			Assert.Equal("CustAttr", GlobalOAVConfig.Config.Suffix("DefinitionAttributes", "Cust"));
			// The new subtype prefix "Sub" replaces "OAVA": "Cust" + "Sub" + "Id".
			Assert.Equal("CustSubId", GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeId", "Cust"));
			// The default editor resolves through the Component template, so "Comp<Object>" yields
			// "CompCustomerEditor".
			Assert.Equal("CompCustomerEditor", ObjectNames.EditorName(oav.Values.Editor));
		}

		[Fact]
		public void ElementNamesComeFromTheConfiguredTemplates()
		{
			PXOAVInstance oav = Load();
			AttributeElement color = oav.Definition.Attributes.Attributes.Single();

			// Values-side procedure names put the template prefix ("Add", "Dlt", "Mov") before
			// "Customer" and a fixed ending.
			Assert.Equal("AddCustomerOAVAttributeValue", oav.Values.AddAttributeValue.ObjectName);
			Assert.Equal("DltCustomerOAVAttributesValues", oav.Values.DeleteAttributesValues.ObjectName);
			Assert.Equal("MovCustomerOAVAttribute", oav.Definition.MoveAttribute.ObjectName);
			Assert.Equal("CustomerOAVWRIValues", oav.Values.ValuesWRITransaction.ObjectName);
			Assert.Equal("CustomerOAVWORIValues", oav.Values.ValuesWORITransaction.ObjectName);
			Assert.Equal("CustomerOAVAttributes", oav.Definition.DefinitionTransaction.ObjectName);
			TransactionElement definition = oav.Definition.DefinitionTransaction;
			// Subtype names on the definition transaction join attributes prefix "Def", suffix
			// "OAVA" and a part name, e.g. "DefOAVA" + "OAVAttribute".
			Assert.Equal("DefOAVAOAVAttribute", definition.ObjectNameSbtAttributeName(oav));
			Assert.Equal("DefOAVAValidation", definition.ObjectNameSbtValidationName(oav));
			Assert.Equal("DefOAVADynamicReadOnly", definition.ObjectNameSbtDefinitionDynamicReadOnlyName(oav));
			Assert.Equal("DefOAVADefault", definition.ObjectNameSbtDefinitionDefaultName(oav));
			// Values subtypes start from the values transaction name, e.g. "CustomerOAVWRIValues"
			// + "AttributeValue".
			Assert.Equal("CustomerOAVWRIValuesAttributeValue", definition.ObjectNameSbtValuesWRIOAVAttributeValueName(oav));
			Assert.Equal("CustomerOAVWORIValuesAttribute", definition.ObjectNameSbtValuesWORIOAVAttributeName(oav));
			// Per-attribute names append the attribute's name "Color", after "DefOAVA" or after
			// the singular "CustomerOAVWRIValue" and "CustomerOAVWORIValue".
			Assert.Equal("DefOAVAColor", color.ObjectNameSbtDefinitionAttributeName(oav));
			Assert.Equal("CustomerOAVWRIValueColor", color.ObjectNameSbtValuesWRIAttributeName(oav));
			Assert.Equal("CustomerOAVWORIValueColor", color.ObjectNameSbtValuesWORIAttributeName(oav));
			// Linked instance names put the pattern name before the editor name, and the flow
			// controller uses "Customer" + "PendingValues".
			Assert.Equal("PXWorkWithCustomerEditor", ObjectNames.PXWorkWithName(oav));
			Assert.Equal("PXParameterRequestCustomerEditor", ObjectNames.PXParameterRequestName(oav));
			Assert.Equal("PXFlowControllerCustomerPendingValues", ObjectNames.PXFlowControllerName(oav));
		}

		/// <summary>
		/// Type Component gives prefix "Cm", and WebPanel or any other type gives "Wb". Name
		/// "&lt;default&gt;" becomes transaction prefix + "Editor", while an explicit name replaces
		/// that part.
		/// </summary>
		[Theory]
		[InlineData("Component", "<default>", "CmCustomerEditor")]
		[InlineData("WebPanel", "<default>", "WbCustomerEditor")]
		[InlineData("Other", "<default>", "WbCustomerEditor")]
		[InlineData("WebPanel", "AttributesEditor", "WbAttributesEditor")]
		public void EditorNameFollowsTypeAndExplicitName(string type, string name, string expected)
		{
			PXOAVInstance oav = Load();
			oav.Values.Editor.Type = type;
			oav.Values.Editor.Name = name;

			Assert.Equal(expected, ObjectNames.EditorName(oav.Values.Editor));
		}

		[Theory]
		[InlineData("Customer", "<default>", "UpdCustomerOAVAttributeValue")]
		[InlineData("Customer", "SetValue", "UpdSetValue")]
		[InlineData("<default>", "<default>", "UpdCustomerOAVAttributeValue")]
		[InlineData("<none>", "<default>", "<none>")]
		public void ProcedureNameFollowsPrefixAndExplicitName(string transactionPrefix, string name, string expected)
		{
			PXOAVInstance oav = Load();
			oav.Values.TransactionPrefix = transactionPrefix;
			oav.Values.UpdateAttributeValue.Name = name;

			Assert.Equal(expected, oav.Values.UpdateAttributeValue.ObjectName);
		}
	}
}
