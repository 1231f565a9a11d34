// Stand-in for the host editor: makes an effect's token, changes it by Name=Value, and renders the
// effect over the selection in bands on one thread, as the editor's render path does.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;

namespace PdnHost
{
    public static class EffectHost
    {
        public static readonly ColorBgra PrimaryColor = ColorBgra.Black;
        public static readonly ColorBgra SecondaryColor = ColorBgra.White;

        public static EffectEnvironmentParameters Environment(Surface source, PdnRegion selection)
        {
            return new EffectEnvironmentParameters(PrimaryColor, SecondaryColor, 2, selection ?? new PdnRegion(source.Bounds), source);
        }

        /// <summary>The effect's config dialog, told about the image as the editor tells it.</summary>
        public static EffectConfigDialog CreateDialog(Effect effect, Surface source, PdnRegion selection = null)
        {
            effect.EnvironmentParameters = Environment(source, selection);
            EffectConfigDialog dialog = effect.CreateConfigDialog();
            if (dialog != null)
            {
                dialog.Effect = effect;
                dialog.EffectSourceSurface = source;
                dialog.Selection = selection ?? new PdnRegion(source.Bounds);
                dialog.EnvironmentParameters = effect.EnvironmentParameters;
            }
            return dialog;
        }

        /// <summary>The default token: the properties' defaults, or the first token the dialog makes.</summary>
        public static EffectConfigToken CreateToken(Effect effect, Surface source)
        {
            effect.EnvironmentParameters = Environment(source, null);
            PropertyBasedEffect propertyBased = effect as PropertyBasedEffect;
            if (propertyBased != null)
            {
                return new PropertyBasedEffectConfigToken(propertyBased.CreatePropertyCollection());
            }
            if ((effect.EffectFlags & EffectFlags.Configurable) == 0)
            {
                return null;
            }
            using (EffectConfigDialog dialog = CreateDialog(effect, source))
            {
                return dialog == null ? null : dialog.EffectToken;
            }
        }

        /// <summary>Sets each "Name=Value" setting (of an effect or a save) as SetValue does.</summary>
        public static void SetValues(object token, params string[] settings)
        {
            foreach (string setting in settings)
            {
                int eq = setting.IndexOf('=');
                if (eq < 0)
                {
                    throw new ArgumentException("Expected Name=Value: " + setting);
                }
                SetValue(token, setting.Substring(0, eq), setting.Substring(eq + 1));
            }
        }

        /// <summary>Sets one setting (of an effect or a save): a property of a property-based token, else a field or property of the token.</summary>
        public static void SetValue(object token, string name, string text)
        {
            PropertyCollection properties = token is PropertyBasedEffectConfigToken ? ((PropertyBasedEffectConfigToken)token).Properties
                : token is PropertyBasedSaveConfigToken ? ((PropertyBasedSaveConfigToken)token).Properties : null;
            if (properties != null)
            {
                Property property = properties[name];
                // A list choice is named by its text (an enum member's name, a type's full name).
                property.Value = property is StaticListChoiceProperty ? text : Parse(text, property.ValueType);
                return;
            }
            if (token == null)
            {
                throw new ArgumentException(name + ": the effect has no settings");
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type type = token.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(token, Parse(text, field.FieldType));
                    return;
                }
                PropertyInfo prop = type.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(token, Parse(text, prop.PropertyType), null);
                    return;
                }
            }
            throw new ArgumentException(token.GetType().Name + " has no member " + name);
        }

        /// <summary>Reads a Name=Value value as the member's type (a colour for an int is its opaque RGB, as colour wheels hold it).</summary>
        public static object Parse(string text, Type type)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(Color) || type == typeof(ColorBgra) || (type == typeof(int) && text.StartsWith("#")))
            {
                Color color = Color.FromArgb(unchecked((int)uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber)));
                if (type == typeof(int))
                {
                    return color.ToArgb() & 0xffffff;
                }
                return type == typeof(Color) ? (object)color : ColorBgra.FromColor(color);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Pair<,>))
            {
                string[] parts = text.Split(',');
                Type[] args = type.GetGenericArguments();
                return Activator.CreateInstance(type, Parse(parts[0].Trim(), args[0]), Parse(parts[1].Trim(), args[1]));
            }
            if (type == typeof(Surface))
            {
                return LoadImage(text);
            }
            if (typeof(Image).IsAssignableFrom(type))
            {
                return new Bitmap(text);
            }
            return Convert.ChangeType(text, type, inv);
        }

        /// <summary>Renders the effect with the token; the result starts as a copy of the source.</summary>
        public static Surface Render(Effect effect, EffectConfigToken token, Surface source, PdnRegion selection = null)
        {
            Surface dst = source.Clone();
            // As in the editor, the render gets a copy of the token, so later edits don't reach it.
            token = token == null ? null : (EffectConfigToken)token.Clone();
            effect.EnvironmentParameters = Environment(source, selection);
            using (RenderArgs dstArgs = new RenderArgs(dst))
            using (RenderArgs srcArgs = new RenderArgs(source))
            {
                effect.SetRenderInfo(token, dstArgs, srcArgs);
                Rectangle[] rois = Bands(effect.EnvironmentParameters.GetSelection(source.Bounds));
                for (int i = 0; i < rois.Length; ++i)
                {
                    effect.Render(token, dstArgs, srcArgs, rois, i, 1);
                }
            }
            return dst;
        }

        /// <summary>Splits the selection's scans into bands of rows, at most about eight of them.</summary>
        public static Rectangle[] Bands(PdnRegion selection)
        {
            Rectangle[] scans = selection.GetRegionScansReadOnlyInt();
            int height = selection.GetBoundsInt().Height;
            int rows = Math.Max(1, (height + 7) / 8);
            return scans.SelectMany(r => Enumerable.Range(0, (r.Height + rows - 1) / rows)
                .Select(i => Rectangle.FromLTRB(r.Left, r.Top + i * rows, r.Right, Math.Min(r.Bottom, r.Top + (i + 1) * rows))))
                .ToArray();
        }

        public static Surface LoadImage(string path)
        {
            using (Bitmap bitmap = new Bitmap(path))
            {
                return Surface.CopyFromBitmap(bitmap);
            }
        }

        public static void SaveImage(Surface surface, string path)
        {
            using (Bitmap bitmap = surface.CreateAliasedBitmap())
            {
                bitmap.Save(path, ImageFormat.Png);
            }
        }
    }
}
