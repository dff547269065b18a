// Stand-in for Silverlight's XAML parser: builds a view onto its component, wires its events and
// binds its {Binding} attributes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace Silverlight
{
    internal static class XamlLoader
    {
        private static readonly XNamespace _nsXaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static void Load(object pComponent, Uri pResourceLocator)
        {
            string[] astrParts = pResourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly pAssembly = AppDomain.CurrentDomain.GetAssemblies().First(pLoaded => pLoaded.GetName().Name == astrParts[0]);
            XElement pRoot = XDocument.Load(pAssembly.GetManifestResourceStream(astrParts[1])).Root;
            if (pComponent is FrameworkElement pScope) { pScope.NameScope = new Dictionary<string, object>(); }
            List<Action> apBindings = new List<Action>();
            Build(pRoot, pComponent, pComponent, apBindings);
            apBindings.ForEach(pBind => pBind());
        }

        private static void Build(XElement pXml, object pElement, object pComponent, List<Action> apBindings)
        {
            foreach (XAttribute pAttribute in pXml.Attributes().Where(pAttr => !pAttr.IsNamespaceDeclaration && pAttr.Name != _nsXaml + "Class"))
            {
                string strValue = pAttribute.Value;
                EventInfo pEvent = pElement.GetType().GetEvent(pAttribute.Name.LocalName);
                PropertyInfo pProperty = pElement.GetType().GetProperty(pAttribute.Name.LocalName);
                if (pAttribute.Name == _nsXaml + "Name")
                {
                    ((FrameworkElement)pElement).Name = strValue;
                    ((FrameworkElement)pComponent).NameScope[strValue] = pElement;
                }
                else if (pEvent != null)
                {
                    MethodInfo pMethod = pComponent.GetType().GetMethod(strValue, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    pEvent.AddEventHandler(pElement, Delegate.CreateDelegate(pEvent.EventHandlerType, pComponent, pMethod));
                }
                else if (strValue.StartsWith("{Binding "))
                {
                    apBindings.Add(() => Bind((FrameworkElement)pElement, pProperty, strValue, (FrameworkElement)pComponent));
                }
                else
                {
                    pProperty.SetValue(pElement, Convert(strValue, pProperty.PropertyType));
                }
            }
            foreach (XElement pChildXml in pXml.Elements())
            {
                // Every child tag is looked up in System.Windows.Controls by its local name; real
                // XAML resolves tags through their xmlns, and property-element syntax is not
                // handled.
                Type pType = typeof(FrameworkElement).Assembly.GetType("System.Windows.Controls." + pChildXml.Name.LocalName, true);
                FrameworkElement pChild = (FrameworkElement)Activator.CreateInstance(pType);
                pChild.Parent = (FrameworkElement)pElement;
                Build(pChildXml, pChild, pComponent, apBindings);
                pChild.Parent.AddChild(pChild);
            }
        }

        private static void Bind(FrameworkElement pTarget, PropertyInfo pProperty, string strBinding, FrameworkElement pComponent)
        {
            string[] astrParts = strBinding.Substring(9, strBinding.Length - 10).Split(',');
            string[] astrPath = astrParts[0].Trim().Split('.');
            object pSource = astrParts.Length > 1 ? pComponent.FindName(astrParts[1].Split('=')[1].Trim()) : pTarget.DataContext;
            Action pRefresh = () =>
            {
                object pValue = astrPath.Aggregate(pSource, (pObject, strPart) => pObject?.GetType().GetProperty(strPart).GetValue(pObject));
                pProperty.SetValue(pTarget, pProperty.PropertyType == typeof(string) ? pValue?.ToString() : pValue);
            };
            pRefresh();
            if (pSource is INotifyPropertyChanged pNotify)
            {
                // Only changes to the first path segment refresh the target; Silverlight follows
                // changes at every step of the path.
                pNotify.PropertyChanged += (sender, e) => { if (e.PropertyName == astrPath[0]) { pRefresh(); } };
            }
        }

        /// <summary>
        /// Only enums, Uri, object and types that Convert.ChangeType supports are parsed;
        /// Silverlight's parser also applies type converters such as those for brushes.
        /// </summary>
        internal static object Convert(string strValue, Type pType)
        {
            pType = Nullable.GetUnderlyingType(pType) ?? pType;
            if (pType.IsEnum) { return Enum.Parse(pType, strValue); }
            if (pType == typeof(Uri)) { return new Uri(strValue, UriKind.RelativeOrAbsolute); }
            if (pType == typeof(object)) { return strValue; }
            return System.Convert.ChangeType(strValue, pType, CultureInfo.InvariantCulture);
        }
    }
}
