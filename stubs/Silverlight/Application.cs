// Stand-in for Silverlight's runtime: the application object, its events and the XAML loader
// that the generated InitializeComponent calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }

        // Reads the XAML that the uri names ("/Assembly;component/File.xaml") from the component's
        // assembly into the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string uri = resourceLocator.OriginalString;
            Assembly assembly = component.GetType().Assembly;
            // The assembly named in the uri is ignored: "/It_Grad;component/App.xaml" gives
            // IndexOf + 10 past "component/", so the component's own assembly is searched for the
            // resource "App.xaml".
            using (Stream stream = assembly.GetManifestResourceStream(uri.Substring(uri.IndexOf("component/") + 10)))
            {
                var names = new Dictionary<string, object>();
                if (component is FrameworkElement element)
                {
                    element.names = names;
                }
                Xaml.Fill(component, XDocument.Load(stream).Root, names, assembly);
            }
        }
    }

    internal static class Xaml
    {
        const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Sets the attributes and the content of one XAML element on the object made for it.
        internal static void Fill(object target, XElement element, Dictionary<string, object> names, Assembly assembly)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name.Namespace != XamlNamespace)
                {
                    // An attribute that names no property is skipped without error, event
                    // attributes such as Click included, unlike Silverlight, whose loader throws
                    // on an unknown attribute and wires a named event to the component's method.
                    Access(target, attribute.Name.LocalName, attribute.Value);
                }
                else if (attribute.Name.LocalName == "Name")
                {
                    names[attribute.Value] = target;
                    if (target is FrameworkElement framework)
                    {
                        framework.Name = attribute.Value;
                    }
                }
            }
            foreach (XElement child in element.Elements())
            {
                // A property element such as UserControl.Resources holds resources, which are only named.
                if (child.Name.LocalName.Contains('.'))
                {
                    foreach (XElement resource in child.Elements())
                    {
                        Create(resource, names, assembly);
                    }
                    continue;
                }
                object made = Create(child, names, assembly);
                // A child under any other parent, such as a Button, is made and named but attached
                // nowhere, so it never joins the live tree; a Storyboard child that is not a
                // DoubleAnimation fails the cast, where Silverlight takes any timeline.
                switch (target)
                {
                    case UserControl control: control.Content = (UIElement)made; break;
                    case Canvas canvas: canvas.Children.Add((UIElement)made); break;
                    case Border border: border.Child = (UIElement)made; break;
                    case Storyboard board: board.animations.Add((DoubleAnimation)made); break;
                }
            }
        }

        static object Create(XElement element, Dictionary<string, object> names, Assembly assembly)
        {
            object made = Activator.CreateInstance(FindType(element.Name, assembly));
            if (made is Storyboard storyboard)
            {
                storyboard.names = names;
            }
            Fill(made, element, names, assembly);
            return made;
        }

        static Type FindType(XName name, Assembly assembly)
        {
            string space = name.NamespaceName;
            if (space.StartsWith("clr-namespace:"))
            {
                string full = space.Substring(14).Split(';')[0] + "." + name.LocalName;
                return assembly.GetType(full) ?? typeof(Xaml).Assembly.GetType(full);
            }
            return typeof(Xaml).Assembly.GetExportedTypes().First(t => t.Name == name.LocalName);
        }

        // Reads (value null) or sets a member as XAML names it: "Owner.Member" calls Owner's static
        // GetMember or SetMember; anything else is a property, and one with no member is skipped.
        internal static object Access(object target, string name, object value)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                MethodInfo method = FindType(name.Substring(0, dot), null).GetMethod((value == null ? "Get" : "Set") + name.Substring(dot + 1));
                return method.Invoke(null, value == null ? new[] { target } : new[] { target, Convert(value, method.GetParameters()[1].ParameterType) });
            }
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property == null || value == null)
            {
                return property?.GetValue(target);
            }
            property.SetValue(target, Convert(value, property.PropertyType));
            return null;
        }

        static object Convert(object value, Type type)
        {
            return value is string text && !type.IsAssignableFrom(typeof(string)) ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text) : value;
        }
    }
}
