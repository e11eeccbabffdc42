/*
 * Provides the reflection helpers shared by the form tests and checks startup without a database.
 * LoadForm shows Form1 as Program does and captures the text of the window that appears during
 * loading. Field reads private fields, and Box finds a cell's PictureBox in panel1 by name.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Попытка_к_АИСУ.Tests {
    public class FormTests {
        // Создаёт и загружает форму, как Program; таймер закрывает окно сообщения о базе данных.
        internal static Form1 LoadForm(out string message) {
            var form = new Form1();
            string shown = null;
            // A Windows Forms timer ticks on the UI thread while Show runs the form's loading.
            // Each tick reads msgbox_text from every other open form and closes it. If no such
            // form opens, message stays null.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) {
                    shown = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                    open.Close();
                }
            };
            timer.Start();
            form.Show();
            // Stopping the timer once Show returns keeps it from closing windows that the test
            // opens later.
            timer.Stop();
            message = shown;
            return form;
        }

        internal static T Field<T>(Form1 form, string name) {
            // An unknown name makes GetField return null, and GetValue then throws
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static PictureBox Box(Form1 form, int column, int row) {
            // Cell pictures are named box_<column>_<row>. The string indexer returns null when no
            // control has that name.
            return (PictureBox)Field<Panel>(form, "panel1").Controls[$"box_{column}_{row}"];
        }

        // На порту из App.config тестов сервер не слушает: программа показывает ошибку и открывает карту.
        [Fact]
        public void StartShowsDatabaseErrorThenPresetRoadElements() {
            using (Form1 form = LoadForm(out string message)) {
                Assert.Contains("SqlException", message);
                // The preset map holds 69 pictures on a 20-row grid.
                Assert.Equal(69, Field<Panel>(form, "panel1").Controls.OfType<PictureBox>().Count());
                Assert.Equal(20, Field<DataGridView>(form, "dataGridView1").RowCount);
                Assert.False(Field<Button>(form, "btnPeople").Visible);
                Assert.False(Field<Button>(form, "btnDelete").Enabled);
                Assert.Same(form.Green, Box(form, 1, 0).Image);
                Assert.Same(form.ZebraRotateImg, Box(form, 6, 1).Image);
                Assert.Same(form.ZebraImg, Box(form, 11, 5).Image);
                Assert.Same(form.PeopleRightImg, Box(form, 6, 0).Image);
                Assert.Same(form.DenyTruckImg, Box(form, 3, 5).Image);
            }
        }
    }
}
