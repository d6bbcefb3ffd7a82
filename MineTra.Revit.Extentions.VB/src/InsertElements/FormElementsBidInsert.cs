/*
 * Lists the pairs returned by InsertElements.GetChoices and shows each pair's Key. The button
 * passes the selected pair's Value, which is a loaded FamilySymbol or a family file path, to
 * InsertElements.Insert through TaskExecutor.ExecuteTaskModalOrModlessWithExternalEvent. After an
 * insert the form closes or refills the list. Refilling matters because a family loaded from a
 * file is then no longer offered as a file; its types are listed instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MineTra.Common.Excecutors.AppDomainBasedStatic;

namespace MineTra.Revit.Extentions.VB.InsertElements
{
    /// <summary>
    /// The insert dialog: a list of family types and family files; the button inserts the chosen
    /// one in Revit's API context.
    /// </summary>
    public class FormElementsBidInsert : Form
    {
        public ListBox ListTypes = new ListBox { Name = "ListTypes", Dock = DockStyle.Fill, DisplayMember = "Key" };
        public Button ButtonInsert = new Button { Name = "ButtonInsert", Dock = DockStyle.Bottom };

        public InsertElements InsertElements { get; }

        public FormElementsBidInsert(InsertElements insertElements, string title, bool closeAfterInsert)
        {
            Name = nameof(FormElementsBidInsert);
            Text = title;
            ButtonInsert.Text = title;
            InsertElements = insertElements;
            ButtonInsert.Click += (s, e) =>
            {
                // The Value is read before the external call, so the choice stays fixed even if
                // the list changes meanwhile.
                var choice = ((KeyValuePair<string, object>)ListTypes.SelectedItem).Value;
                TaskExecutor.ExecuteTaskModalOrModlessWithExternalEvent(() =>
                {
                    insertElements.Insert(choice);
                    if (closeAfterInsert)
                    {
                        Close();
                    }
                    else
                    {
                        // Rebuilds the choices so that they reflect the families the insert has
                        // just loaded.
                        FillList();
                    }
                }, title);
            };
            Controls.Add(ListTypes);
            Controls.Add(ButtonInsert);
            FillList();
        }

        private void FillList()
        {
            ListTypes.DataSource = InsertElements.GetChoices();
            // An empty list disables the button, so a click always has a row to read.
            ButtonInsert.Enabled = ListTypes.Items.Count > 0;
        }
    }
}
