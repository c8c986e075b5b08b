// Stand-in for DotBits.Configuration.CustomClass, a property bag whose properties are added at run
// time: a PropertyGrid showing it lists them by category, and ProgramOptions reads them back by
// name. Only the members ProgramOptions calls.
using System;
using System.ComponentModel;

namespace DotBits.Configuration
{
	public class CustomClass : ICustomTypeDescriptor
	{
		private readonly PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);

		/// <summary>
		/// One named value of a declared type; a PropertyGrid edits it through that type's converter.
		/// </summary>
		public class DynamicProperty : PropertyDescriptor
		{
			private object value;
			private readonly string description;
			private readonly string category;
			private readonly Type type;
			private readonly bool readOnly;
			private readonly bool visible;

			public DynamicProperty(string name, object value, string description, string category, Type type, bool readOnly, bool visible)
				: base(name, null)
			{
				this.value = value;
				this.description = description;
				this.category = category;
				this.type = type;
				this.readOnly = readOnly;
				this.visible = visible;
			}

			public override string Description { get { return description; } }
			public override string Category { get { return category; } }
			public override bool IsBrowsable { get { return visible; } }
			public override Type ComponentType { get { return typeof(CustomClass); } }
			public override bool IsReadOnly { get { return readOnly; } }
			public override Type PropertyType { get { return type; } }
			public override bool CanResetValue(object component) { return false; }
			public override object GetValue(object component) { return value; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }

			public override void SetValue(object component, object value)
			{
				this.value = value;
				OnValueChanged(component, EventArgs.Empty);
			}
		}

		public void AddProperty(string name, object value, string description, string category, Type type, bool readOnly, bool visible)
		{
			properties.Add(new DynamicProperty(name, value, description, category, type, readOnly, visible));
		}

		/// <summary>
		/// The bag's own collection: clearing it empties the bag.
		/// </summary>
		public PropertyDescriptorCollection GetProperties()
		{
			return properties;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return properties; }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return null; }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}
}
