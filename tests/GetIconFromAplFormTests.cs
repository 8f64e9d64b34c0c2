/*
 * Drives GetIconFromAplForm as a user would and reads its private fields by name through
 * reflection. SetUp builds a fresh temporary folder holding sub/app.exe, a copy of the test
 * assembly and so a file with an icon, plus app.exe.config, a text file whose path starts with the
 * exe's. It then creates and shows a new form. Each test clicks a control through Click, with a
 * DialogAnswerer whose queued answers must match, in order, the modal windows the handler opens.
 * Listed turns the list into "path|imageIndex" strings. TearDown disposes the form and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;

namespace GetIconFromAPL.Tests
{
    /// <summary>
    /// Each job of the main window, run through the handlers as its designer code wires them, on a
    /// form created as Program creates it and shown. The test assembly is a PE file that carries
    /// TestIcon.ico, whose 32x32 image is red and whose 16x16 image is green.
    /// </summary>
    [TestFixture]
    public class GetIconFromAplFormTests
    {
        /// <summary>
        /// Colour of the icon's 32x32 image; ToArgb comparisons include alpha, so the centre pixel
        /// must match it fully opaque.
        /// </summary>
        static readonly Color Red = Color.FromArgb(220, 0, 0);
        /// <summary>
        /// Reads the form assembly's resource strings, so expected tooltips and messages follow the
        /// resources instead of repeating their text.
        /// </summary>
        static readonly ResourceManager Resources = new ResourceManager("GetIconFromAPL.Properties.Resources", typeof(GetIconFromAplForm).Assembly);

        /// <summary>
        /// Set anew by SetUp before each test.
        /// </summary>
        GetIconFromAplForm m_Form;
        string m_Folder;
        string m_IconFile;
        string m_TextFile;

        [SetUp]
        public void SetUp()
        {
            // The "N" format gives 32 hex digits without hyphens, so every run gets its own
            // folder.
            m_Folder = Path.Combine(Path.GetTempPath(), "GetIconFromAplFormTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_Folder, "sub"));
            // Putting the exe in a subfolder makes the folder tests show that adding a folder
            // reaches files below its top level.
            m_IconFile = Path.Combine(m_Folder, "sub" + Path.DirectorySeparatorChar + "app.exe");
            File.Copy(typeof(GetIconFromAplFormTests).Assembly.Location, m_IconFile);
            // Appending ".config" makes this path begin with the exe's path, the prefix case the
            // add-files test checks.
            m_TextFile = m_IconFile + ".config";
            File.WriteAllText(m_TextFile, "<configuration />");
            m_Form = new GetIconFromAplForm();
            m_Form.Show();
            // Processes the messages queued by Show before any test touches the form.
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            m_Form.Dispose();
            // Recursive delete also removes the subfolder and any bitmaps a test wrote.
            Directory.Delete(m_Folder, true);
        }

        T Field<T>(string name)
        {
            // DialogAnswerer.Field walks base types and throws MissingFieldException when a
            // renamed field is not found.
            return DialogAnswerer.Field<T>(m_Form, name);
        }

        ListView List
        {
            // Read again on every access, so it always reflects the form's current field.
            get { return Field<ListView>("m_ListView"); }
        }

        List<Bitmap> Bitmaps
        {
            get { return Field<List<Bitmap>>("m_BitmapList"); }
        }

        /// <summary>Clicks a control as a user does, answering the windows it opens.</summary>
        static DialogAnswerer Click(Component target, DialogAnswerer answers)
        {
            // Disposing stops the answerer's timer even when the click or an assert throws, so it
            // cannot answer a later test's windows.
            using (answers)
            {
                // Any other component type fails the cast below with InvalidCastException.
                if (target is Button)
                {
                    ((Button)target).PerformClick();
                }
                else
                {
                    ((ToolStripMenuItem)target).PerformClick();
                }
                // PerformClick returns only after the handler and its modal windows have finished,
                // so both counts are final here; unused answers mean the handler opened fewer
                // windows than expected.
                Assert.AreEqual(0, answers.Pending, "answers left unused");
                Assert.AreEqual(0, answers.Unexpected, "windows left unanswered");
            }
            return answers;
        }

        /// <summary>
        /// An item with no icon shows -1, the ListViewItem default, e.g. "…/app.exe.config|-1".
        /// </summary>
        string[] Listed()
        {
            List<string> texts = new List<string>();
            foreach (ListViewItem item in List.Items)
            {
                texts.Add(item.Text + "|" + item.ImageIndex);
            }
            return texts.ToArray();
        }

        [Test]
        public void StartShowsTheWindowWithItsTooltips()
        {
            Assert.AreEqual("Get Icon From Application", m_Form.Text);
            Assert.AreEqual(1, List.Columns.Count);
            Assert.AreEqual(View.Details, List.View);
            ToolTip toolTip = Field<ToolTip>("m_ToolTip");
            // Each row holds the field name, the button caption and the resource key of its
            // tooltip.
            string[,] buttons = { { "m_AddFileButton", "Add Files", "ToolTipFileButton" }, { "m_FolderButton", "Add Folder", "ToolTipFolderButton" },
                { "m_GetIconButton", "Save Icons", "ToolTipGetIconButton" }, { "m_ClearButton", "Clear", "ToolTipClearButton" } };
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                Button button = Field<Button>(buttons[i, 0]);
                Assert.IsTrue(button.Visible && button.Enabled);
                Assert.AreEqual(buttons[i, 1], button.Text);
                Assert.AreEqual(Resources.GetString(buttons[i, 2]), toolTip.GetToolTip(button));
            }
            Assert.AreEqual(Resources.GetString("ToolTipListView"), toolTip.GetToolTip(List));
            // Two separate menu items both read "Help".
            Assert.AreEqual("Help", Field<ToolStripMenuItem>("helpToolStripMenuItem").Text);
            Assert.AreEqual("Help", Field<ToolStripMenuItem>("helpToolStripMenuItem1").Text);
            Assert.AreEqual("Version", Field<ToolStripMenuItem>("versionToolStripMenuItem").Text);
        }

        [Test]
        public void AddFilesListsEachFileOnceWithItsLargeIcon()
        {
            // The text file's path starts with the exe's, which must still be listed.
            Click(Field<Button>("m_AddFileButton"), new DialogAnswerer().Choose(m_TextFile, m_IconFile));
            // Adding the same exe again must neither list it twice nor store its bitmap twice.
            Click(Field<Button>("m_AddFileButton"), new DialogAnswerer().Choose(m_IconFile));

            // AreEqual checks order, so items appear in the order the files were chosen.
            CollectionAssert.AreEqual(new[] { m_TextFile + "|-1", m_IconFile + "|0" }, Listed());
            Assert.AreEqual(1, Bitmaps.Count);
            // A 32x32 red image shows the large icon was taken, not the 16x16 green one.
            Assert.AreEqual(new Size(32, 32), Bitmaps[0].Size);
            Assert.AreEqual(Red.ToArgb(), Bitmaps[0].GetPixel(16, 16).ToArgb());
        }

        [Test]
        public void AddFolderListsEveryFileUnderIt()
        {
            Click(Field<Button>("m_FolderButton"), new DialogAnswerer().Choose(m_Folder));

            // AreEquivalent, because the order in which the folder is walked is not fixed.
            CollectionAssert.AreEquivalent(new[] { m_TextFile + "|-1", m_IconFile + "|0" }, Listed());
        }

        [Test]
        public void DropListsFilesAndFoldersAndRefusesOtherData()
        {
            // OnDragEnter and OnDragDrop are protected, so they are invoked by reflection to raise
            // the list's drag events without a real drag.
            MethodInfo onDragEnter = typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onDragDrop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { m_Folder, m_IconFile });
            // Text data must be refused with None even though every effect is allowed.
            DragEventArgs enter = new DragEventArgs(new DataObject(DataFormats.Text, "text"), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            onDragEnter.Invoke(List, new object[] { enter });
            Assert.AreEqual(DragDropEffects.None, enter.Effect);
            // The effect starts as None, so Copy can only come from the handler.
            enter = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            onDragEnter.Invoke(List, new object[] { enter });
            Assert.AreEqual(DragDropEffects.Copy, enter.Effect);

            // The folder already contains the exe, which is also dropped on its own, yet it must
            // be listed only once.
            onDragDrop.Invoke(List, new object[] { new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy) });

            CollectionAssert.AreEquivalent(new[] { m_TextFile + "|-1", m_IconFile + "|0" }, Listed());
        }

        /// <summary>Presses keys on the X display for real, as Control.ModifierKeys reads the keyboard.</summary>
        void PressKeys(string keys)
        {
            // Focus puts keys on the list; "windowfocus --sync" waits until the X server has given
            // the form's window focus.
            List.Focus();
            string arguments = "windowfocus --sync " + m_Form.Handle.ToInt64() + " " + keys;
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            {
                // Messages are pumped while waiting, so the form handles key events as they arrive
                // instead of the UI thread blocking.
                while (!xdotool.HasExited)
                {
                    Application.DoEvents();
                }
            }
            // Pumping for half a second more lets events still queued after xdotool exits reach
            // the list.
            for (DateTime end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; )
            {
                Application.DoEvents();
            }
        }

        [Test]
        public void CtrlASelectsEveryItem()
        {
            Click(Field<Button>("m_FolderButton"), new DialogAnswerer().Choose(m_Folder));

            // A plain "a" and Ctrl+Shift+A must leave the selection empty.
            PressKeys("key a keydown shift keydown ctrl keydown a keyup a keyup ctrl keyup shift");
            Assert.AreEqual(0, List.SelectedItems.Count);
            // Only Ctrl+A selects, here both items, the exe and its config file.
            PressKeys("keydown ctrl keydown a keyup a keyup ctrl");
            Assert.AreEqual(2, List.SelectedItems.Count);
        }

        [Test]
        public void SaveWritesTheSelectedIconAsABitmapAndSaysWhenThereIsNone()
        {
            // Item 0 is the exe with an icon and item 1 is the text file without one.
            Click(Field<Button>("m_AddFileButton"), new DialogAnswerer().Choose(m_IconFile, m_TextFile));
            // With nothing selected, exactly one error box must appear.
            DialogAnswerer answers = Click(Field<Button>("m_GetIconButton"), new DialogAnswerer().Press(DialogResult.OK));
            CollectionAssert.AreEqual(new[] { "Error: " + Resources.GetString("NoSeleteItemError") }, answers.Messages);
            List.Items[1].Selected = true;
            answers = Click(Field<Button>("m_GetIconButton"), new DialogAnswerer().Press(DialogResult.OK));
            CollectionAssert.AreEqual(new[] { "Error: " + Resources.GetString("NoIconError") }, answers.Messages);

            List.Items[1].Selected = false;
            List.Items[0].Selected = true;
            string saved = Path.Combine(m_Folder, "icon.bmp");
            // Answers are used in order: the save dialog gets the path, then the completion box is
            // confirmed.
            answers = Click(Field<Button>("m_GetIconButton"), new DialogAnswerer().Choose(saved).Press(DialogResult.OK));

            CollectionAssert.AreEqual(new[] { "Information: " + Resources.GetString("NormalEnd") }, answers.Messages);
            // "BM" is the BMP file signature.
            StringAssert.StartsWith("BM", File.ReadAllText(saved));
            using (Bitmap bitmap = new Bitmap(saved))
            {
                Assert.AreEqual(Red.ToArgb(), bitmap.GetPixel(16, 16).ToArgb());
            }
        }

        [Test]
        public void SaveSeveralWritesNumberedFilesAfterConfirmation()
        {
            // A second exe gives two selected items with icons around one without.
            string copy = Path.Combine(m_Folder, "copy.exe");
            File.Copy(m_IconFile, copy);
            string output = Path.Combine(m_Folder, "out");
            Directory.CreateDirectory(output);
            Click(Field<Button>("m_AddFileButton"), new DialogAnswerer().Choose(m_IconFile, m_TextFile, copy));
            List.Items[0].Selected = List.Items[1].Selected = List.Items[2].Selected = true;

            // Cancelling the confirmation box must write nothing.
            Click(Field<Button>("m_GetIconButton"), new DialogAnswerer().Press(DialogResult.Cancel));
            Assert.IsEmpty(Directory.GetFiles(output));
            // Three windows in turn: confirmation box OK, folder dialog chooses output, completion
            // box OK.
            DialogAnswerer answers = Click(Field<Button>("m_GetIconButton"), new DialogAnswerer().Press(DialogResult.OK).Choose(output).Press(DialogResult.OK));

            CollectionAssert.AreEqual(new[] { "Information: " + Resources.GetString("MultiSeleted"), "Information: " + Resources.GetString("NormalEnd") }, answers.Messages);
            string[] written = Directory.GetFiles(output);
            // GetFiles returns files in no fixed order, so they are sorted before comparing.
            Array.Sort(written);
            // The text file has no icon, so its number is left unused.
            CollectionAssert.AreEqual(new[] { Path.Combine(output, "000.bmp"), Path.Combine(output, "002.bmp") }, written);
            StringAssert.StartsWith("BM", File.ReadAllText(written[0]));
            // written[1] is 002.bmp, saved from copy.exe.
            using (Bitmap bitmap = new Bitmap(written[1]))
            {
                Assert.AreEqual(Red.ToArgb(), bitmap.GetPixel(16, 16).ToArgb());
            }
        }

        [Test]
        public void ClearEmptiesTheListAndTheStoredIcons()
        {
            Click(Field<Button>("m_FolderButton"), new DialogAnswerer().Choose(m_Folder));
            // An empty answerer counts any window as Unexpected, so Clear must open none.
            Click(Field<Button>("m_ClearButton"), new DialogAnswerer());

            Assert.AreEqual(0, List.Items.Count);
            Assert.AreEqual(0, Field<ImageList>("m_ImageList").Images.Count);
            Assert.AreEqual(0, Bitmaps.Count);
            Click(Field<Button>("m_AddFileButton"), new DialogAnswerer().Choose(m_IconFile));
            // After clearing, the next icon starts again at index 0.
            CollectionAssert.AreEqual(new[] { m_IconFile + "|0" }, Listed());
        }

        [Test]
        public void HelpReportsAFailedHandOffAndItsFilesAreBesideTheProgram()
        {
            // Under the test runner the program's start folder is the runner's, which holds no help.
            DialogAnswerer answers = Click(Field<ToolStripMenuItem>("helpToolStripMenuItem1"), new DialogAnswerer().Press(DialogResult.OK));
            // Only the "Error: " prefix is checked, since the failure text depends on the
            // environment.
            Assert.AreEqual(1, answers.Messages.Count);
            StringAssert.StartsWith("Error: ", answers.Messages[0]);

            string properties = Path.Combine(Path.GetDirectoryName(typeof(GetIconFromAplForm).Assembly.Location), "Properties");
            foreach (string language in new[] { "en", "ja", "zh" })
            {
                // The language is passed as the message, so a failure names the missing file.
                Assert.IsTrue(File.Exists(Path.Combine(properties, language + "Help.pdf")), language);
            }
        }

        [Test]
        public void VersionShowsTheAssemblyInformationUntilOk()
        {
            // PerformClick returns with the window still open, so it is modeless and is found by
            // its Name in OpenForms.
            Field<ToolStripMenuItem>("versionToolStripMenuItem").PerformClick();
            Form version = Application.OpenForms["VersionForm"];
            // Lets the version window finish loading before its labels are read.
            Application.DoEvents();

            Assert.AreEqual(Application.ProductName, DialogAnswerer.Field<Label>(version, "m_ProductNameLabel").Text);
            Assert.AreEqual(Application.ProductVersion, DialogAnswerer.Field<Label>(version, "m_VersionLabel").Text);
            StringAssert.EndsWith(" " + Resources.GetString("Maker"), DialogAnswerer.Field<Label>(version, "m_CopyrightLabel").Text);
            PictureBox picture = DialogAnswerer.Field<PictureBox>(version, "m_PictureBox");
            Assert.AreEqual(picture.Size, picture.Image.Size);
            DialogAnswerer.Field<Button>(version, "m_OkButton").PerformClick();
            // Pressing OK must close the window and so dispose it.
            Assert.IsTrue(version.IsDisposed);
        }
    }
}
