// Stand-in for the UI control library under the Telerik.WinControls namespaces (not served by any registry): the enums, the
// element property look-up and the image helper that the export renderers (Telerik.WinControls.Export) use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Telerik.WinControls
{
    /// <summary>How the borders of an element are drawn.</summary>
    public enum BorderBoxStyle
    {
        SingleBorder,
        FourBorders,
        OuterInnerBorders,
        OuterBorders
    }

    /// <summary>How an element's background colours are blended.</summary>
    public enum GradientStyles
    {
        Solid,
        Linear
    }

    /// <summary>Where the current value of an element property comes from.</summary>
    public enum ValueSource
    {
        Unknown,
        DefaultValue,
        Style,
        Local
    }

    /// <summary>A property registered by name for an element type.</summary>
    public partial class RadProperty
    {
        private static readonly List<RadProperty> registered = new List<RadProperty>();

        public RadProperty(string name, Type ownerType)
        {
            this.Name = name;
            this.OwnerType = ownerType;
        }

        public string Name { get; private set; }

        public Type OwnerType { get; private set; }

        public static RadProperty Register(string name, Type ownerType)
        {
            RadProperty property = new RadProperty(name, ownerType);
            lock (registered)
            {
                registered.Add(property);
            }
            return property;
        }

        internal static RadProperty Find(string name, Type elementType)
        {
            lock (registered)
            {
                for (Type type = elementType; type != null; type = type.BaseType)
                {
                    RadProperty property = registered.Find(p => p.Name == name && p.OwnerType == type);
                    if (property != null)
                    {
                        return property;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>The property look-up of an element: which properties it has and where their values come from.</summary>
    public partial class RadElement
    {
        public static readonly RadProperty BackColorProperty = RadProperty.Register("BackColor", typeof(RadElement));
        public static readonly RadProperty ForeColorProperty = RadProperty.Register("ForeColor", typeof(RadElement));

        private readonly Dictionary<RadProperty, ValueSource> valueSources = new Dictionary<RadProperty, ValueSource>();

        public RadProperty GetRegisteredRadProperty(string propertyName)
        {
            return RadProperty.Find(propertyName, this.GetType());
        }

        public ValueSource GetValueSource(RadProperty property)
        {
            ValueSource source;
            return property != null && this.valueSources.TryGetValue(property, out source) ? source : ValueSource.DefaultValue;
        }

        /// <summary>Records where the value of a property was set from (Local for a value set on the element itself).</summary>
        public void SetValueSource(RadProperty property, ValueSource source)
        {
            this.valueSources[property] = source;
        }
    }

    /// <summary>Image helpers.</summary>
    public partial class ImageHelper
    {
        /// <summary>Decodes image file bytes (png, jpeg, bmp, gif); null for bytes that are no image.</summary>
        public static Image GetImageFromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
