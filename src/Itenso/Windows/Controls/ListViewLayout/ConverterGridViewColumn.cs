/*
 * Displays each row's data item in this column through a conversion that a subclass supplies. The
 * constructor installs a one-way binding whose converter is the column itself. Convert checks the
 * item's type and then hands it to ConvertValue. Converting back is refused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Itenso.Windows.Controls.ListViewLayout
{

	/// <summary>
	/// Special type of GridView column that supports conversion of values.
	/// </summary>
	/// <remarks>
	/// The converting binding is registered on DisplayMemberBinding directly.
	/// </remarks>
	public abstract class ConverterGridViewColumn : GridViewColumn, IValueConverter
	{
		private readonly Type bindingType;

		/// <summary>
		/// Subclasses turn an item that has already passed the type check into the value shown in
		/// the cell.
		/// </summary>
		protected abstract object ConvertValue( object value );

		protected ConverterGridViewColumn( Type bindingType )
		{
			if( bindingType == null ) {
				throw new ArgumentNullException( "bindingType" );
			}
			this.bindingType = bindingType;

			// No Path is set, so the binding source is the row item itself rather than one of its
			// properties.
			Binding binding = new Binding();
			binding.Mode = BindingMode.OneWay;
			binding.Converter = this;
			DisplayMemberBinding = binding;
		}

		public Type BindingType {
			get { return bindingType; }
		}

		#region IValueConverter Members

		object IValueConverter.Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			// Derived types pass, so a column built with typeof(object) accepts any non-null item.
			// A null item fails at GetType before the check.
			if( !bindingType.IsAssignableFrom( value.GetType() ) ) {
				throw new InvalidOperationException();
			}

			return ConvertValue( value );
		}

		object IValueConverter.ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			throw new NotSupportedException();
		}

		#endregion

	} // class ConverterGridViewColumn

} // namespace Itenso.Windows.Controls.ListViewLayout
