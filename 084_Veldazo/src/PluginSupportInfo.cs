using System;
using System.Reflection;
using Microsoft.Win32;
using PaintDotNet;

namespace Veldazo 
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author 
        {
            get { return "Sample Author"; }
        }

        /// <summary>
        /// Takes the first AssemblyCopyrightAttribute. With none declared, the [0] index throws,
        /// and the same holds for the product attribute below.
        /// </summary>
        public string Copyright 
        {
            get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(
                typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName 
        {
            get { return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(
                typeof(AssemblyProductAttribute), false)[0]).Product; }
        }

        public Version Version 
        {
            get { return GetType().Assembly.GetName().Version; }
        }

        public Uri WebsiteUri 
        {
            get { return new Uri("http://www.google.com"); }
        }
    }
}
