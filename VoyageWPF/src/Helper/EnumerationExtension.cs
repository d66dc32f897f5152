/*
 * Gives XAML an array of value and description pairs for an enum type. The constructor passes the
 * type through the EnumType setter, which unwraps a Nullable enum and rejects any other non-enum
 * type. ProvideValue then makes one EnumerationMember for each enum value and takes its text from
 * GetDescription.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;

namespace VoyageWPF.Helper
{
	#region EnumerationExtension Class

	public class EnumerationExtension : MarkupExtension
	{
		#region Свойства

		private Type _enumType;

		public Type EnumType
		{
			get
			{
				return _enumType;
			}
			private set
			{
				// Setting the same type again returns early, which skips the unwrap and the enum
				// check.
				if (_enumType == value)
				{
					return;
				}

				// Example: a Nullable of enum T is stored as T itself, so Enum.GetValues accepts
				// it later.
				var enumType = Nullable.GetUnderlyingType(value) ?? value;

				if (enumType.IsEnum == false)
				{
					throw new ArgumentException("Type must be an Enum.");
				}

				_enumType = enumType;
			}
		}

		public class EnumerationMember
		{
			public string Description { get; set; }

			public object Value { get; set; }
		}

		#endregion

		#region Конструкторы

		public EnumerationExtension(Type enumType)
		{
			if (enumType == null)
				throw new ArgumentNullException("enumType");

			EnumType = enumType;
		}

		#endregion

		#region Методы

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// EnumType is stored as the enum itself, also when a Nullable enum type was given.
			var enumValues = Enum.GetValues(EnumType);

			return (from object enumValue in enumValues
				select new EnumerationMember
				       {
				       	Value = enumValue,
				       	Description = GetDescription(enumValue)
				       }).ToArray();
		}

		public String GetDescription(object enumValue)
		{
			var descriptionAttribute = EnumType
				.GetField(enumValue.ToString())
				.GetCustomAttributes(typeof(DescriptionAttribute), false)
				.FirstOrDefault() as DescriptionAttribute;


			// If the field has no DescriptionAttribute, the member name from ToString is shown
			// instead.
			return descriptionAttribute != null
				       ? descriptionAttribute.Description
				       : enumValue.ToString();
		}

		#endregion
	}
	#endregion
}
