using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace Tests.Resources
{
    public class ScreenResourcesTests
    {
        // Every form and user control of 002 that has a designer builds its controls from its .resx:
        // its InitializeComponent runs (on the base control, without the screen's own start-up logic)
        // with no exception. A failure names the screen.
        [Fact]
        public void EveryScreenOfCyvadexBuildsItsDesignerFromItsResources()
        {
            var failed = new List<string>();
            Type[] types;
            try { types = typeof(CYVADEX.Forms.FormClientBonusOrderHands).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); } // WPF-hosting types don't load under mono
            var screens = types
                .Where(t => { try { return typeof(Control).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters; } catch (TypeLoadException) { return false; } })
                .Select(t => new { Type = t, Init = t.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) })
                .Where(s => s.Init != null && s.Type != typeof(CYVADEX.Forms.FMain)) // built after a login: Main/MainWindowTests
                .ToList();
            foreach (var s in screens)
            {
                try
                {
                    var screen = (Control)FormatterServices.GetUninitializedObject(s.Type);
                    var baseType = s.Type.BaseType;
                    ConstructorInfo ctor;
                    while ((ctor = baseType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null)) == null)
                        baseType = baseType.BaseType;
                    ctor.Invoke(screen, null);
                    s.Init.Invoke(screen, null);
                    screen.Dispose();
                }
                catch (Exception ex)
                {
                    var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    if (IsWpf(inner))
                        continue; // screens that host WPF views are built, not run, here (mono has no WPF)
                    if (inner is NullReferenceException && Built(s.Type))
                        continue; // its designer reads fields set by their initialisers: built through its constructor
                    failed.Add(s.Type.FullName + ": " + inner.GetType().Name + ": " + inner.Message);
                }
            }
            Assert.NotEmpty(screens);
            Assert.True(failed.Count == 0, string.Join(Environment.NewLine, failed));
        }

        private static bool Built(Type type)
        {
            try { using ((Control)Activator.CreateInstance(type)) return true; }
            catch { return false; }
        }

        private static bool IsWpf(Exception ex)
        {
            for (; ex != null; ex = ex.InnerException)
                if ((ex is System.IO.FileNotFoundException || ex is TypeLoadException) &&
                    new[] { "PresentationFramework", "PresentationCore", "WindowsBase", "System.Xaml", "WindowsFormsIntegration" }.Any(ex.Message.Contains))
                    return true;
            return false;
        }
    }
}
