// The template helpers under src/Helpers, on a real instance and knowledge base.
using System;
using System.Linq;
using System.Xml;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;
using SyriVia.Patterns.PXTools.Helper;
using Xunit;

namespace PXOAV.Tests
{
	public class HelperTests
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so every test gets its own knowledge
		/// base.
		/// </summary>
		readonly Kb m_Kb = new Kb();

		/// <summary>
		/// The pattern applied to a transaction with the given keys, both configurations read
		/// from the model's settings, and the system attribute DktOAVParameters needs (Prefix
		/// "SystemObjectOAVAttribute" + "Order" in PXOAV.xml).
		/// </summary>
		PXOAVInstance Instance(string name, params string[] keys)
		{
			// The attribute is created before Configure runs; the last part of
			// DktOAVParametersJoinsTheKeyAttributesIntoTheDescription deletes it to make
			// DktOAVParameters refuse.
			m_Kb.Attribute("SystemObjectOAVAttributeOrder");
			m_Kb.Configure();
			return PXOAVInstance.FastLoad(m_Kb.Apply(m_Kb.Transaction(name, keys)));
		}

		Group Group(string name, string supertype, string subtype)
		{
			Group group = m_Kb.Save(new Group(m_Kb.Model), name);
			// Adds one member mapping the supertype attribute to the subtype attribute; both are
			// created on demand.
			group.GroupStructure.Members.Add(new GroupMember(m_Kb.Attribute(supertype), m_Kb.Attribute(subtype), true));
			return group;
		}

		static XmlNode Node(string xml)
		{
			// Returns the root element of the parsed text, so XPath calls on it such as
			// SelectSingleNode("attributes") are relative to that root.
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document.DocumentElement;
		}

		/// <summary>
		/// Definition key CategoryId: a values key of CategoryId matches it directly.
		/// CustCategoryId matches as a subtype only through a group whose supertype is CategoryId.
		/// OrderId, or a group over TypeId, gives no match.
		/// </summary>
		[Theory]
		[InlineData("CategoryId", null, true, false)]
		[InlineData("CustCategoryId", "CategoryId", true, true)]
		[InlineData("OrderId", null, false, false)]
		[InlineData("CustCategoryId", "TypeId", false, false)]
		public void DktOAVParametersFindsTheDefinitionKeysInTheValuesKeys(string valuesKey, string groupSupertype, bool contained, bool asSubtypes)
		{
			// The values transaction gets CustomerId plus the row's key, in that order.
			PXOAVInstance instance = Instance("Customer", "CustomerId", valuesKey);
			instance.Definition = new DefinitionTransactionElement(m_Kb.Transaction("Category", "CategoryId"));
			if (groupSupertype != null)
				instance.Definition.SubtypeGroup = Group("CustCategory", groupSupertype, "CustCategoryId");

			DktOAVParameters parameters = new DktOAVParameters(instance);

			Assert.True(parameters.HasDefinition);
			Assert.Equal(contained, parameters.DefinitionKeysContainedInValuesKeys);
			Assert.Equal(asSubtypes, parameters.DefinitionKeysContainedInValuesKeysAsSubtypes);
		}

		[Fact]
		public void DktOAVParametersJoinsTheKeyAttributesIntoTheDescription()
		{
			PXOAVInstance instance = Instance("Product", "ProductId");
			// With no Definition set, HasDefinitionId is false.
			Assert.False(new DktOAVParameters(instance).HasDefinitionId);

			instance.Definition = new DefinitionTransactionElement(m_Kb.Transaction("Family", "FamilyId")) { AttributesPrefix = "Fam" };
			instance.Definition.Attributes = new AttributesElement();
			instance.Definition.Attributes.AddAttribute().Name = m_Kb.Attribute("Color");
			// This attribute has no name and Key false; it appears neither in the formula nor
			// among the two KeyAttributes.
			instance.Definition.Attributes.AddAttribute().Key = false;
			AttributeElement size = instance.Definition.Attributes.AddAttribute();
			size.Name = m_Kb.Attribute("Size");
			size.Description = m_Kb.Attribute("SizeName");
			DktOAVParameters parameters = new DktOAVParameters(instance);

			// AttributesPrefix "Fam" plus "OAVA" plus a name: Color uses its own name, and Size
			// uses its Description, SizeName. The terms are joined with + " " +.
			Assert.Equal("FamOAVAColor + \" \" + FamOAVASizeName", parameters.AttributesDescriptionFormula);
			Assert.Equal(2, parameters.KeyAttributes.Count);
			Assert.True(parameters.HasDefinitionId);
			Assert.False(parameters.AllowDependencies);

			// An empty attribute list still counts as a definition with an Id, and gives an empty
			// formula.
			instance.Definition.Attributes = new AttributesElement();
			instance.Definition.AllowDependencies = true;
			parameters = new DktOAVParameters(instance);
			Assert.True(parameters.HasDefinitionId && parameters.AllowDependencies);
			Assert.Equal("", parameters.AttributesDescriptionFormula);

			// With the system attribute deleted, the constructor throws
			// PatternApplicationException carrying the message checked below.
			m_Kb.Attribute("SystemObjectOAVAttributeOrder").Delete();
			Exception refused = Assert.Throws<PatternApplicationException>(() => new DktOAVParameters(instance));
			Assert.Equal("PXOAV APIs is not consolidated.", refused.Message);
		}

		[Fact]
		public void GlobalOAVWritesKeyListsAndClauses()
		{
			PXOAVInstance instance = Instance("Order", "OrderId", "LineId");
			Transaction order = instance.ParentObject;
			Transaction category = m_Kb.Transaction("Category", "CategoryId", "TypeId");
			Group group = Group("OrdCategory", "CategoryId", "OrdCategoryId");
			group.GroupStructure.Members.Add(new GroupMember(m_Kb.Attribute("TypeId"), m_Kb.Attribute("OrdTypeId"), false));

			// Keys are listed in transaction order: plain names, "&" variables, or "in: &" plus
			// the given prefix.
			Assert.Equal("OrderId, LineId", GlobalOAV.OrderTrnKeys(order));
			Assert.Equal("&OrderId, &LineId", GlobalOAV.ParmTrnKeysAsVariables(order));
			Assert.Equal("in: &OldOrderId, in: &OldLineId", GlobalOAV.ParmInTrnKeysAsVariables(order, "Old"));
			// With a null group the attribute's own name is returned.
			Assert.Equal("CategoryId", GlobalOAV.SubtypeOf(m_Kb.Attribute("CategoryId"), null));
			// With a group, each definition key is replaced by its subtype (CategoryId becomes
			// OrdCategoryId, TypeId becomes OrdTypeId), prefixed with "&" and joined by ", ".
			Assert.Equal("&OrdCategoryId, &OrdTypeId", GlobalOAV.ParmDefinitionTrnKeys(category, group, "&", ""));
			// In the format, {0} is the definition key and {1} its subtype; one line per key,
			// joined with no separator.
			Assert.Equal("OrdCategoryId = CategoryId;OrdTypeId = TypeId;", GlobalOAV.DefinitionCommand("{1} = {0};", category, group));
			// A null group compares each key with its Old() value, joins the tests with .OR. and
			// wraps them in parentheses.
			Assert.Equal("(CategoryId <> Old(CategoryId) .OR. TypeId <> Old(TypeId))", GlobalOAV.CompareWithOldDefinitionTrnKeys(category, null));
			// Each subtype is compared with "&" plus the prefix "P" plus the supertype name, and
			// every line ends with a line break.
			Assert.Equal("Where OrdCategoryId = &PCategoryId\r\nWhere OrdTypeId = &PTypeId\r\n", GlobalOAV.WhereDefinitionTrnKeysInValues(category, group, "P", 1, 0));
			// With 1,2, later lines start with a tab and two spaces; the first line has no indent
			// and there is no trailing break. With 1,0 below, only the tab.
			Assert.Equal("Where OrderId = &OrderId\r\n\t  Where LineId = &LineId", GlobalOAV.WhereTrnKeysAsVariables(order, 1, 2));
			Assert.Equal("OrderId = &OrderId\r\n\tLineId = &LineId", GlobalOAV.NewTrnKeysAsVariables(order, 1, 0));
			// OrderId is not a supertype in OrdCategory, so an ApplicationException is thrown with
			// the message checked below.
			Exception incompatible = Assert.Throws<ApplicationException>(() => GlobalOAV.SubtypeOf(m_Kb.Attribute("OrderId"), group));
			Assert.Equal("Subtype \"OrdCategory\" is not compatible with Definition Transaction Primary Key Supertypes Attributes.", incompatible.Message);

			DefinitionClassElement first = instance.AddDefinitionClass();
			first.Code = "A";
			first.Condition = "OrderType = 1";
			DefinitionClassElement second = instance.AddDefinitionClass();
			second.Code = "B";
			second.Condition = "OrderType = 2";
			// Each class's condition is followed by When &Class = "code", and the lines are joined
			// by a line break and a tab.
			Assert.Equal("Where OrderType = 1 When &Class = \"A\"\r\n\tWhere OrderType = 2 When &Class = \"B\"", GlobalOAV.WhereClasses(instance, "Class", 1, 0));

			ObjectVariables variables = new ObjectVariables();
			GlobalOAV.VariablesTrnKeys(order, variables);
			// BasedOn is keyed by key name in key order, and each variable is based on the
			// attribute of the same name.
			Assert.Equal(new[] { "OrderId", "LineId" }, variables.BasedOn.Keys.ToArray());
			Assert.Equal("LineId", variables.BasedOn["LineId"]);

			// Only these three cases are checked: true with "200", true with "160", and false with
			// "30".
			Assert.Equal("TabOAVCharacter200Attribute", GlobalOAV.StringClass(true, "200"));
			Assert.Equal("TabAttribute", GlobalOAV.StringClass(true, "160"));
			Assert.Equal("Attribute", GlobalOAV.StringClass(false, "30"));
		}

		/// <summary>
		/// One attribute and one variable; the filter holds a tabs element, which is what
		/// HasFilterTabs looks for.
		/// </summary>
		const string k_Grid = "<grid><attributes><attribute name=\"CustomerId\" /><variable name=\"Total\" /></attributes><filter><tabs /></filter></grid>";

		/// <summary>
		/// Rows: no row selection; an empty condition; condition True; False with previous code; an
		/// expression, which is written as an If block.
		/// </summary>
		[Theory]
		[InlineData(false, "True", "", "")]
		[InlineData(true, "", "", "")]
		[InlineData(true, "True", "", "\t&Selected = Boolean.True\r\n")]
		[InlineData(true, "False", "&Rate = 1\r\n&Days = 2", "\t&Selected = Boolean.False\r\n\t&Rate = 1\r\n\t&Days = 2\r\n")]
		[InlineData(true, "&Amount > 0", "", "\tIf &Amount > 0\r\n\t\t&Selected = Boolean.True\r\n\tElse\r\n\t\t&Selected = Boolean.False\r\n\tEndIf\r\n")]
		public void GlobalCpWritesTheGridForEach(bool rowSelection, string condition, string previousCode, string before)
		{
			XmlNode attributes = Node(k_Grid).SelectSingleNode("attributes");

			string code = GlobalCp.SaveGridSubrutine(attributes, "Grid1", rowSelection, false, previousCode, condition);

			// Attributes are copied from the attribute itself and variables from &variable.
			// Selected is always set, and rows are added to SelectedRows only when rowSelection is
			// true.
			Assert.Equal("For Each line\r\n" + before
				+ "\t&GridRow = new Grid1SDT.Grid1SDTItem()\r\n"
				+ (rowSelection ? "\t&GridRow.Selected = &Selected\r\n" : "\t&GridRow.Selected = Boolean.False\r\n")
				+ "\t&GridRow.CustomerId = CustomerId\r\n"
				+ "\t&GridRow.Total = &Total\r\n"
				+ (rowSelection ? "\tIf &Selected = Boolean.True\r\n\t\t&SelectedRows.Add(&GridRow)\r\n\tEndIf\r\n" : "")
				+ "\t&GridRows.Add(&GridRow)\r\nEndFor\r\n", code);
		}

		[Fact]
		public void GlobalCpFindsFilterTabsGridAttributesAndFilterState()
		{
			XmlNode grid = Node(k_Grid);

			// Passing the grid node with two arguments gives the same code as passing its
			// attributes node with empty previous code and an empty condition.
			Assert.Equal(GlobalCp.SaveGridSubrutine(grid.SelectSingleNode("attributes"), "G", false, false, "", ""), GlobalCp.SaveGridSubrutine(grid, "G", false, false));
			Assert.True(GlobalCp.HasFilterTabs(grid));
			Assert.False(GlobalCp.HasFilterTabs(Node("<grid><filter /></grid>")));
			// Tabs count only under filter: a filter without tabs, or tabs directly under the
			// grid, give false.
			Assert.False(GlobalCp.HasFilterTabs(Node("<grid><tabs /></grid>")));
			Assert.True(GlobalCp.GridWebForm.AttributePresentInGrid("CustomerId", grid));
			// Total is a variable, not an attribute, and the name match is case-sensitive.
			Assert.False(GlobalCp.GridEvents.AttributePresentInGrid("Total", grid));
			Assert.False(GlobalCp.GridEvents.AttributePresentInGrid("customerid", grid));
			// "&amp;CarName" parses to "&CarName", so names with and without a leading & give the
			// same code.
			foreach (string name in new[] { "CarName", "&amp;CarName" })
			{
				XmlNode filterAttribute = Node("<filterAttribute name=\"" + name + "\" />");
				Assert.Equal("&CarName.FromString(ed_Car)", GlobalCp.GridEvents.FilterVariableFromGridState("ed_Car", filterAttribute));
				Assert.Equal("ed_Car = Substr(&CarName.ToString(), 1, 1000)", GlobalCp.GridEvents.FilterVariableToGridState("ed_Car", filterAttribute));
			}
		}

		[Fact]
		public void InstanceHelperTellsAnOAVReferenceFromADefinitionWithClasses()
		{
			PXOAVInstance instance = Instance("Customer", "CustomerId");
			SystemObjectOAVReference reference = InstanceHelper.SystemObjectOAVReference(instance);
			Assert.True(reference.OAVReference);
			Assert.Equal("Customer", reference.SystemObjectName);
			Assert.Equal("Customer description", reference.SystemObjectDescription);
			Assert.False(InstanceHelper.HasClasses(instance));

			instance.Definition = new DefinitionTransactionElement(m_Kb.Transaction("Category", "CategoryId")) { TransactionPrefix = "<default>", AttributesPrefix = "<default>" };
			reference = InstanceHelper.SystemObjectOAVReference(instance);
			Assert.False(reference.OAVReference);
			Assert.Equal("", reference.SystemObjectName);
			Assert.Equal("Category", InstanceHelper.DefinitionAttributePrefix(instance));

			DefinitionClassElement added = instance.AddDefinitionClass();
			added.Code = "Gold";
			added.Description = "Gold customers";
			added.Condition = "CategoryId = 1";
			instance.Definition.AttributesPrefix = "Cat";
			reference = InstanceHelper.SystemObjectOAVReference(instance);
			Assert.Equal("Category", reference.SystemObjectName);
			Assert.Equal("Transaction Definition Prefix for OAV Attributes Classes", reference.SystemObjectDescription);
			DefinitionClass copied = reference.Classes[0];
			Assert.Equal(new[] { "Gold", "Gold customers", "CategoryId = 1" }, new[] { copied.Code, copied.Description, copied.Condition });
			Assert.True(InstanceHelper.HasClasses(instance.Classes));
			Assert.Equal("Cat", InstanceHelper.DefinitionAttributePrefix(instance));
		}

		static string Suffixes(System.Collections.ArrayList lengths)
		{
			return string.Join(";", lengths.Cast<NumericLength>().Select(l => l.Suffix));
		}

		[Fact]
		public void NumericLengthsParseTheConfiguredListSortedBothWays()
		{
			// Called for its side effect of configuring the model; the instance itself is not
			// used.
			Instance("Customer", "CustomerId");
			NumericLengths.Reload();
			// Length first, then decimals: 1, 5, 6.2, 12.2, 13, 14.4. Decimals first, then length:
			// 1, 5 and 13 (no decimals), then 6.2, 12.2, then 14.4.
			Assert.Equal("1;5;6_2;12_2;13;14_4", Suffixes(NumericLengths.LengthDecimalAscending()));
			Assert.Equal("1;5;13;6_2;12_2;14_4", Suffixes(NumericLengths.DecimalLengthAscending()));

			PXOAVSettings settings = PXOAVSettings.Get(m_Kb.Model);
			settings.EditBoxLengths.Numeric = "10.2;8";
			settings.SaveTo(PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition));
			m_Kb.Configure();
			// After the settings change and Configure, the lists still hold the six old lengths
			// until Reload is called.
			Assert.Equal(6, NumericLengths.LengthDecimalAscending().Count);
			NumericLengths.Reload();
			// "10.2;8" reloads as 8 and 10.2; index 1 in decimals-first order is 10.2, and its
			// suffix turns the dot into an underscore.
			NumericLength first = (NumericLength)NumericLengths.DecimalLengthAscending()[1];
			Assert.Equal(new[] { 10, 2 }, new[] { first.Length, first.Decimal });
			Assert.Equal("8;10_2", Suffixes(NumericLengths.LengthDecimalAscending()));
		}

		/// <summary>
		/// Enter has no caption or class of its own; Cancel sets both; Print sets a condition, a
		/// called object and security; Photo sets definedImages.
		/// </summary>
		const string k_Actions = "<object><actions>"
			+ "<action name=\"Enter\" />"
			+ "<action name=\"Cancel\" caption=\"Leave\" buttonClass=\"Red\" />"
			+ "<action name=\"Print\" gxobject=\"PrintOrder\" caption=\"Print\" condition=\"&amp;Count &gt; 0\" evaluateCondition=\"Both\" errorMessage=\"None\" messageType=\"Constant\" previousCode=\"&amp;Count = 1\" checkSecurity=\"true\" evaluateSecurity=\"Load\" />"
			+ "<action name=\"Photo\" definedImages=\"true\" />"
			+ "</actions></object>";

		/// <summary>
		/// The model's settings with the standard actions' captions and button class, and the
		/// border style, saved and read into the configuration.
		/// </summary>
		ActionButtons Actions(string borderStyle)
		{
			// Called for its side effects (the system attribute and Configure); the returned
			// instance is dropped.
			Instance("Customer", "CustomerId");
			PXOAVSettings settings = PXOAVSettings.Get(m_Kb.Model);
			settings.StandardActions.Enter.Caption = "Confirm";
			settings.StandardActions.Enter.ButtonClass = "BigButton";
			settings.StandardActions.Cancel.Caption = "Close";
			settings.Form.BorderProgrammingStyle = borderStyle;
			settings.SaveTo(PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition));
			m_Kb.Configure();
			return ActionButton.AllActions(Node(k_Actions), m_Kb.Model);
		}

		[Fact]
		public void ActionButtonsWriteEventsLoadAndSecurityCode()
		{
			ActionButtons actions = Actions("GeneXus");
			// Photo, the fourth action, is counted but not checked here.
			ActionButton enter = actions[0], cancel = actions[1], print = actions[2];

			Assert.Equal(4, actions.Count);
			Assert.True(actions.HasActionConditions());
			// Enter takes its caption and class from the settings. Cancel's own caption and class
			// win over the configured "Close".
			Assert.Equal("<INPUT type=\"button\" name=\"btnEnter\" value=\"Confirm\" title=\"Enter\" class=\"BigButton\" />", enter.ToHtml());
			Assert.Equal("<INPUT type=\"button\" name=\"btnCancel\" value=\"Leave\" title=\"Cancel\" class=\"Red\" />", cancel.ToHtml());
			Assert.Equal("btnPrint", print.Name);
			Assert.Equal("\r\nEvent Enter\r\nEndevent", enter.ButtonEvent());
			// Print runs its previous code, then calls PrintOrder when the condition holds and
			// otherwise shows errorMessage as a quoted constant.
			Assert.Equal("\r\nEvent 'Print'\r\n\t&Count = 1\r\n\tIf &Count > 0\r\n\t\tPrintOrder.Call()\r\n\tElse\r\n\t\tMsg('None')\r\n\tEndIf\r\nEndevent", print.ButtonEvent());
			Assert.Equal("", enter.ButtonLoad());
			const string security = "If udp(PIsAuthorized ,'PrintOrder') = Boolean.False\r\n\tbtnPrint.Visible      = Boolean.False\r\nEndIf\r\n";
			// Print's load hides the button when its condition fails, then adds the security
			// block. Enter, which has neither, gets an empty string.
			Assert.Equal("If .NOT. (&Count > 0)\r\n\tbtnPrint.Visible      = Boolean.False\r\nEndIf\r\n" + security, print.ButtonLoad());
			// The security event always starts with an "// Action name" line, followed by the
			// security code when the action has any.
			Assert.Equal("// Action Print\r\n" + security, print.SecurityEvent());
			Assert.Equal("// Action Enter\r\n", enter.SecurityEvent());
		}

		[Theory]
		[InlineData("GeneXus", "", "", "", "")]
		[InlineData("PXTools", "<TABLE class=\"buttons_table\" border=\"0\" cellpadding=\"0\" rules=\"none\" cellspacing=\"0\"><TR>", "<TD class=\"buttons_cell_button\">", "</TD>", "</TR></TABLE>")]
		public void ActionButtonsLayOutTheirButtonsByBorderStyle(string borderStyle, string begin, string cellStart, string cellEnd, string end)
		{
			ActionButtons actions = Actions(borderStyle);

			// Only three buttons appear in the markup; Photo adds nothing in either border style.
			Assert.Equal(begin
				+ cellStart + actions[0].ToHtml() + "\r\n" + cellEnd
				+ cellStart + actions[1].ToHtml() + "\r\n" + cellEnd
				+ cellStart + actions[2].ToHtml() + "\r\n" + cellEnd
				+ end, actions.ToHtml());
		}
	}
}
