/*
 * Builds a dialog listing every .rfa file found, through all subfolders, under each existing
 * folder from Conversions.GetLibraryPaths. Its Load button loads the selected file into the active
 * document in one transaction and then closes the dialog with DialogResult true.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitPlugin.Forms
{
    /// <summary>
    /// Lists the family files in Revit's library paths and loads the selected one into the active document </summary>
    public class CapsWindow : Window
    {
        private readonly Document document;
        private readonly ListBox families = new ListBox();

        public CapsWindow(UIApplication application)
        {
            document = application.ActiveUIDocument.Document;
            Title = "Get Pump Family";
            Width = 500;
            Height = 400;

            // Missing folders are dropped first, because Directory.GetFiles throws
            // DirectoryNotFoundException for them.
            foreach (string folder in Conversions.GetLibraryPaths(document).Where(Directory.Exists))
            {
                foreach (string file in Directory.GetFiles(folder, "*.rfa", SearchOption.AllDirectories))
                    families.Items.Add(file);
            }

            var load = new Button { Content = "Load" };
            load.Click += LoadFamily;
            DockPanel.SetDock(load, Dock.Bottom);
            var panel = new DockPanel();
            panel.Children.Add(load);
            panel.Children.Add(families);
            Content = panel;
        }

        private void LoadFamily(object sender, RoutedEventArgs e)
        {
            var file = families.SelectedItem as string;
            // With nothing selected, the click does nothing and the window stays open.
            if (file == null) return;

            using (var transaction = new Transaction(document, "Load pump family"))
            {
                transaction.Start();
                document.LoadFamily(file);
                transaction.Commit();
            }
            // Setting DialogResult closes the window, and WPF allows it only when the window was
            // shown with ShowDialog.
            DialogResult = true;
        }
    }
}
