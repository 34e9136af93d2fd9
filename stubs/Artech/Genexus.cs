// Plain stand-in for the host IDE's SDK (Artech.Genexus.*): the knowledge base object types the
// plug-in reads and writes, held in memory. Only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Artech.Architecture.Common.Objects;
using Artech.Common.Collections;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Attribute = Artech.Genexus.Common.Objects.Attribute;

namespace Artech.Genexus.Common.Objects
{
	public class Attribute : KBObject
	{
		public Attribute(KBModel model) : base(model) { }

		public Artech.Genexus.Common.Formula Formula { get; set; }

		public static Attribute Get(KBModel model, string name)
		{
			return model.Get<Attribute>(name);
		}
	}

	public class Domain : KBObject
	{
		public Domain(KBModel model) : base(model) { }
	}

	public class WebPanel : KBObject
	{
		public WebPanel(KBModel model) : base(model) { }
	}

	public class Procedure : KBObject
	{
		public Procedure(KBModel model) : base(model)
		{
			ProcedurePart = new SourcePart();
		}

		public SourcePart ProcedurePart { get; private set; }

		public static Procedure Get(KBModel model, string name)
		{
			return model.Get<Procedure>(name);
		}
	}

	/// <summary>
	/// A theme: its classes, each with the name of its base class.
	/// </summary>
	public class Theme : KBObject
	{
		public Theme(KBModel model) : base(model)
		{
			Classes = new Dictionary<string, string>();
		}

		public Dictionary<string, string> Classes { get; private set; }

		public static Theme Get(KBModel model, string name)
		{
			return model.Get<Theme>(name);
		}
	}

	public class Group : KBObject
	{
		public Group(KBModel model) : base(model)
		{
			GroupStructure = new GroupStructure();
		}

		public GroupStructure GroupStructure { get; private set; }
	}

	public class GroupStructure
	{
		public GroupStructure()
		{
			Members = new List<GroupMember>();
		}

		public List<GroupMember> Members { get; private set; }

		public IEnumerable<GroupMember> PrimaryKey
		{
			get { return Members.Where(m => m.IsKey); }
		}
	}

	public class Transaction : KBObject
	{
		public Transaction(KBModel model) : base(model)
		{
			Rules = new SourcePart();
			Events = new SourcePart();
			Variables = new VariablesPart();
			Structure = new StructurePart();
			WebForm = new WebFormPart();
		}

		public SourcePart Rules { get; private set; }
		public SourcePart Events { get; private set; }
		public VariablesPart Variables { get; private set; }
		public StructurePart Structure { get; private set; }
		public WebFormPart WebForm { get; private set; }

		public static Transaction Get(KBModel model, string name)
		{
			return model.Get<Transaction>(name);
		}
	}
}

namespace Artech.Genexus.Common.Parts
{
	/// <summary>
	/// A part holding source text: rules, events, a procedure's source.
	/// </summary>
	public class SourcePart
	{
		public SourcePart()
		{
			Source = "";
		}

		public string Source { get; set; }
	}

	public class VariablesPart
	{
		public VariablesPart()
		{
			Variables = new BaseCollection<Variable>();
		}

		public BaseCollection<Variable> Variables { get; private set; }

		public Variable GetVariable(string name)
		{
			return Variables.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public void Remove(Variable variable)
		{
			Variables.Remove(variable);
		}
	}

	/// <summary>
	/// The web form; Variables are those its controls show.
	/// </summary>
	public class WebFormPart
	{
		public WebFormPart()
		{
			Variables = new BaseCollection<Variable>();
		}

		public BaseCollection<Variable> Variables { get; private set; }
	}

	public class StructurePart
	{
		public StructurePart()
		{
			Root = new StructureLevel();
		}

		public StructureLevel Root { get; private set; }
	}

	public class StructureLevel
	{
		public StructureLevel()
		{
			PrimaryKey = new BaseCollection<TransactionAttribute>();
		}

		public BaseCollection<TransactionAttribute> PrimaryKey { get; private set; }
	}

	/// <summary>
	/// An attribute as it stands in a transaction's structure.
	/// </summary>
	public class TransactionAttribute
	{
		readonly Attribute m_Attribute;

		public TransactionAttribute(StructurePart structure, Attribute attribute)
		{
			m_Attribute = attribute;
		}

		public string Name
		{
			get { return m_Attribute.Name; }
		}

		public static implicit operator Attribute(TransactionAttribute attribute)
		{
			return attribute.m_Attribute;
		}
	}

	public class GroupMember
	{
		public GroupMember(Attribute supertype, Attribute subtype, bool isKey)
		{
			Supertype = supertype;
			Subtype = subtype;
			IsKey = isKey;
		}

		public Attribute Supertype { get; private set; }
		public Attribute Subtype { get; private set; }
		public bool IsKey { get; private set; }
	}
}

namespace Artech.Genexus.Common
{
	public class Variable
	{
		public Variable(VariablesPart part) { }

		public string Name { get; set; }
		public Attribute AttributeBasedOn { get; set; }
	}

	public class Formula
	{
		public Formula(string text)
		{
			Text = text;
		}

		public string Text { get; private set; }

		public override string ToString()
		{
			return Text;
		}
	}
}

namespace Artech.Genexus.Common.CustomTypes
{
	public class WebPanelReference
	{
		public WebPanelReference(WebPanel webPanel)
		{
			WebPanel = webPanel;
		}

		public WebPanel WebPanel { get; private set; }
	}

	public static class ClassTypeConverter
	{
		/// <summary>
		/// The theme's classes of the given base class, or all of them when it is null; none
		/// without a theme.
		/// </summary>
		public static IEnumerable<string> GetThemeClasses(Theme theme, string baseClass)
		{
			if (theme == null)
				return Enumerable.Empty<string>();
			return theme.Classes.Where(c => baseClass == null || c.Value == baseClass).Select(c => c.Key);
		}
	}
}

namespace Artech.Genexus.Common.Converters
{
	/// <summary>
	/// Turns formula text into a Formula.
	/// </summary>
	public class FormulaConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return new Artech.Genexus.Common.Formula((string)value);
		}
	}

	public class FormulaTypeDescriptorContext : ITypeDescriptorContext
	{
		public FormulaTypeDescriptorContext(Attribute attribute, object propertyDescriptor)
		{
			Instance = attribute;
		}

		public IContainer Container
		{
			get { return null; }
		}

		public object Instance { get; private set; }

		public PropertyDescriptor PropertyDescriptor
		{
			get { return null; }
		}

		public void OnComponentChanged() { }

		public bool OnComponentChanging()
		{
			return true;
		}

		public object GetService(Type serviceType)
		{
			return null;
		}
	}
}
