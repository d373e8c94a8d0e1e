/*
 * Lets designers and data binding turn a string into a CslaSortValueItem, and turn a SortValueItem
 * back into its Value when a string is requested, while every other source or target type goes to
 * the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace Dravidor.Business.Csla
{
  public class CslaSortValueItemTypeConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }
    
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      var stringValue = value as string;
      if (stringValue != null)
        return new CslaSortValueItem(stringValue);
      else
        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      var sortValueItem = value as SortValueItem;
      if (sortValueItem != null) 
      {
        // Only the string target is handled here, so a SortValueItem asked for another type falls
        // through to the base conversion.
        if (destinationType == typeof(string))
          return sortValueItem.Value;
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
