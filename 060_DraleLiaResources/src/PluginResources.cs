/*
 * Looks up localized strings, streams, images, icons and objects, first in .resources files beside
 * the library's assembly and then in the resources compiled into it. Each single-argument getter
 * calls its culture overload with the current UI culture and, on null, reads the embedded
 * resources instead. The culture overloads catch every exception and return null. Icons are built
 * from bitmap resources, and enum values are turned into display text through string lookups.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;


namespace DraleLia.Resources
{
public static class PluginResources
{
	
public static CultureInfo DefaultCultureInfo;
private static string resourcesDir;
private static ResourceManager resourceManager;

/// <summary>
/// Runs once before first use, so every getter shares the one file-based manager built here.
/// </summary>
static PluginResources()
{
	DefaultCultureInfo = new CultureInfo("EN-US");
	resourcesDir = Path.GetDirectoryName(typeof(PluginResources).Assembly.Location);
	// Reads "DraleLia.Resources.resources" and culture-specific files such as
	// "DraleLia.Resources.de-DE.resources" from the library's own folder; a null type means plain
	// ResourceSet files are used.
	resourceManager = ResourceManager.CreateFileBasedResourceManager("DraleLia.Resources", resourcesDir, null);
}

/// <summary>
/// A key absent from the external files, including when no such file exists, resolves from the
/// compiled-in resources under the same name.
/// </summary>
public static string GetString(string name)
{
    string str = GetString(name, CultureInfo.CurrentUICulture);
    if (str == null)
    {
        str = Properties.Resources.ResourceManager.GetString(name);
    }
    return str;
}

/// <summary>
/// A missing resource file makes the manager throw, which is swallowed, so the result is null. This
/// overload has no embedded fallback.
/// </summary>
public static string GetString(string name, CultureInfo info)
{
    string str = null;
    try
    {
        str = resourceManager.GetString(name, info);
    }
    catch
    {
    }
    return str;
}

public static Stream GetStream(string name)
{
    Stream stream = GetStream(name, CultureInfo.CurrentUICulture);
    if (stream == null)
    {
        stream = Properties.Resources.ResourceManager.GetStream(name);
    }
    return stream;
}

public static Stream GetStream(string name, CultureInfo info)
{
    Stream stream = null;
    try
    {
        stream = resourceManager.GetStream(name, info);
    }
    catch
    {
    }
    return stream;
}

public static Image GetImage(string name)
{
    Image image = GetImage(name, CultureInfo.CurrentUICulture);
    if (image == null)
	{
		image = (Image) Properties.Resources.ResourceManager.GetObject(name);
	}
	return image;
}

/// <summary>
/// A value that is not an Image makes the cast throw, which is caught. The caller gets null, and
/// the single-argument overload then tries the embedded resources.
/// </summary>
public static Image GetImage(string name, CultureInfo info)
{
    Image image = null;
    try
    {
        image = (Image) resourceManager.GetObject(name, info);
    }
    catch
    {
    }
    return image;
}

public static Icon GetIcon(string name)
{
    Icon ico = GetIcon(name, CultureInfo.CurrentUICulture);
    if (ico == null)
    {
        ico = IconFromBitmap((Bitmap) Properties.Resources.ResourceManager.GetObject(name));
    }
    return ico;
}

public static Icon GetIcon(string name, CultureInfo info)
{
    Icon ico = null;
    try
    {
        // The returned Icon owns its own handle copy, so disposing it frees the native handle.
        ico = IconFromBitmap((Bitmap) resourceManager.GetObject(name, info));
    }
    catch
    {
    }
    return ico;
}

/// <summary>
/// GetHicon creates a native icon handle that Icon.FromHandle does not take over. So the clone is
/// returned, and the original handle is destroyed in finally even if cloning throws.
/// </summary>
private static Icon IconFromBitmap(Bitmap bmp)
{
    IntPtr hIcon = bmp.GetHicon();
    try
    {
        using (Icon tmp = Icon.FromHandle(hIcon))
        {
            return (Icon) tmp.Clone();
        }
    }
    finally
    {
        try
        {
            DestroyIcon(hIcon);
        }
        catch (TypeLoadException)
        {
            // Mono on Linux has no user32, and no native icon handle to destroy.
        }
    }
}

[DllImport("user32.dll")]
private static extern bool DestroyIcon(IntPtr handle);

public static object GetObject(string name)
{
    object obj2 = GetObject(name, CultureInfo.CurrentUICulture);
    if (obj2 == null)
    {
        obj2 = Properties.Resources.ResourceManager.GetObject(name);
    }
    return obj2;
}

public static object GetObject(string name, CultureInfo info)
{
    object obj2 = null;
    try
    {
        obj2 = resourceManager.GetObject(name, info);
    }
    catch
    {
    }
    return obj2;
}

public static string GetEnumName(Type enumType, object value)
{
    // Key is the full type name plus value, e.g. "DraleLia.Color.Red"; the plain value text is the
    // final fallback.
    string name = enumType.ToString() + "." + value.ToString();
    name = GetString(name);
    if (name == null)
    {
        name = value.ToString();
    }
    return name;
}

/// <summary>
/// Unlike the overload above, a missing key here falls straight to the value text without
/// consulting the embedded resources.
/// </summary>
public static string GetEnumName(Type enumType, object value, CultureInfo info)
{
    string name = enumType.ToString() + "." + value.ToString();
    name = GetString(name, info);
    if (name == null)
    {
        name = value.ToString();
    }
    return name;
}

}
}
