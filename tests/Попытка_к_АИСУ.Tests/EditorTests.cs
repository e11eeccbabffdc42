/*
 * Drives Form1's map editor through its buttons and private event handlers without a user. Each
 * test gets its own loaded form from LoadForm, which Dispose releases. Field and Box reach the
 * private controls, and Handle calls the grid handlers by reflection with the grid as sender. Pump
 * runs the message loop where timers animate the traffic-light button or move the red car. The
 * assertions check which image each cell's PictureBox shows, which palette buttons are visible and
 * whether btnDelete is enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Попытка_к_АИСУ.Tests.FormTests;

namespace Попытка_к_АИСУ.Tests {
    public class EditorTests : IDisposable {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a freshly loaded
        /// map. The database message is ignored here.
        /// </summary>
        readonly Form1 form = LoadForm(out _);

        public void Dispose() {
            form.Dispose();
        }

        Button Button(string name) {
            return Field<Button>(form, name);
        }

        void Handle(string handler, object args) {
            // The handler is found by name among Form1's private instance methods. A wrong name
            // makes GetMethod return null, and the call then throws.
            typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { Field<DataGridView>(form, "dataGridView1"), args });
        }

        void ClickCell(int column, int row) {
            Handle("dataGridView1_CellClick", new DataGridViewCellEventArgs(column, row));
        }

        // Обрабатывает сообщения формы, пока done не вернёт true или не выйдет время.
        static void Pump(int milliseconds, Func<bool> done) {
            // done is checked before each round, and rounds run 10 ms apart. When time runs out,
            // the loop ends whether or not done became true, so the caller's assertion reports the
            // failure.
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end && !done(); Thread.Sleep(10)) {
                Application.DoEvents();
            }
        }

        [Fact]
        public void HoverShowsCellAndLeaveClearsIt() {
            Handle("dataGridView1_CellMouseEnter", new DataGridViewCellEventArgs(3, 4));
            Assert.Equal("Колонка:3  Строка:4", Field<Label>(form, "label1").Text);
            Handle("dataGridView1_CellMouseLeave", new DataGridViewCellEventArgs(3, 4));
            Assert.Equal("", Field<Label>(form, "label1").Text);
        }

        [Fact]
        public void AddShowsPalette() {
            Button("btnAdd").PerformClick();
            // The three deny signs stay hidden until btnAddDenySign is pressed, as the next test
            // shows.
            Assert.True(Button("btnPeople").Visible && Button("btnZebra").Visible && Button("btnTrafficLight").Visible && Button("btnAddDenySign").Visible);
            Assert.False(Button("btnAddDenyAllSign").Visible);
        }

        [Fact]
        public void PaletteChoiceThenClickPlacesElementWithFocus() {
            Button("btnAdd").PerformClick();
            Button("btnZebra").PerformClick();
            ClickCell(4, 2);
            Assert.Same(form.ZebraRotateImg, Box(form, 4, 2).Image);
            Assert.Same(form.FocusImage, Box(form, 4, 2).BackgroundImage);
            Assert.True(Button("btnDelete").Enabled);
        }

        [Fact]
        public void DenySignButtonOffersThreeSignsAndPlacesChosenOne() {
            Button("btnAdd").PerformClick();
            Button("btnAddDenySign").PerformClick();
            Assert.True(Button("btnAddDenyAllSign").Visible && Button("btnAddDenyTruckSign").Visible && Button("btnAddDenyTrailerSign").Visible);
            Button("btnAddDenyTruckSign").PerformClick();
            Assert.False(Button("btnAddDenyAllSign").Visible || Button("btnAddDenyTruckSign").Visible || Button("btnAddDenyTrailerSign").Visible);
            // The chosen sign's picture moves onto btnAddDenySign.
            Assert.Same(Button("btnAddDenyTruckSign").BackgroundImage, Button("btnAddDenySign").BackgroundImage);
            ClickCell(4, 2);
            Assert.Same(form.DenyTruckImg, Box(form, 4, 2).Image);
        }

        [Fact]
        public void TrafficLightButtonCyclesColoursAndPlacesLight() {
            Button("btnAdd").PerformClick();
            Button("btnTrafficLight").PerformClick();
            var shown = new List<Image> { Button("btnTrafficLight").BackgroundImage };
            // done always returns false, so the pump runs the full 3.5 s and records every change
            // of the button's image.
            Pump(3500, () => {
                if (Button("btnTrafficLight").BackgroundImage != shown[shown.Count - 1]) shown.Add(Button("btnTrafficLight").BackgroundImage);
                return false;
            });
            Assert.Equal(new[] { form.Red, form.Yellow, form.Green, form.Red }, shown);
            ClickCell(4, 2);
            // Placing the light uses Green, even though the button last showed Red.
            Assert.Same(form.Green, Box(form, 4, 2).Image);
        }

        [Fact]
        public void ClickWithoutChoiceSelectsElementOrClearsSelection() {
            ClickCell(1, 0);
            Assert.Same(form.FocusImage, Box(form, 1, 0).BackgroundImage);
            Assert.True(Button("btnDelete").Enabled);
            ClickCell(4, 2);
            Assert.Null(Box(form, 1, 0).BackgroundImage);
            Assert.False(Button("btnDelete").Enabled);
        }

        [Fact]
        public void DeleteRemovesSelectedElementFromMap() {
            ClickCell(1, 0);
            Button("btnDelete").PerformClick();
            Assert.Null(Box(form, 1, 0));
            // The 69 preset pictures minus the one deleted leave 68. Box returns null because no
            // control is named box_1_0 any more.
            Assert.Equal(68, Field<Panel>(form, "panel1").Controls.Count);
            Assert.False(Button("btnDelete").Enabled);
        }

        // Под Mono щелчок по картинке элемента приходит таблице с точкой внутри картинки.
        [Fact]
        public void ClickOnElementPictureReachesItsCell() {
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");
            // With 35-pixel cells, the centre of column 11, row 7 is at grid point (402, 262).
            Cursor.Position = grid.PointToScreen(new Point(11 * 35 + 17, 7 * 35 + 17));
            // 0x0201 and 0x0202 are WM_LBUTTONDOWN and WM_LBUTTONUP.
            foreach (int message in new[] { 0x0201, 0x0202 }) {
                // lParam carries y in the high word and x in the low word, here the point (5, 5).
                var m = Message.Create(grid.Handle, message, IntPtr.Zero, (IntPtr)(5 << 16 | 5));
                // The filter must report each message as handled.
                Assert.True(form.PreFilterMessage(ref m));
            }
            Assert.Same(form.FocusImage, Box(form, 11, 7).BackgroundImage);
        }

        [Fact]
        public void LaunchDrivesRedCarAlongRoute() {
            PictureBox car = Field<PictureBox>(form, "RedCar");
            // The route's end is 112 pixels left of and 663 pixels above the start: -110 + 203 -
            // 205 = -112, and -378 - 110 - 35 - 140 = -663.
            Point end = new Point(car.Left - 110 + 203 - 205, car.Top - 378 - 110 - 35 - 140);
            Button("button_launch").PerformClick();
            // The pump stops as soon as the car reaches the end, or after 30 s.
            Pump(30000, () => car.Location == end);
            Assert.Equal(end, car.Location);
            Assert.Same(form.RedCarU, car.Image);
        }
    }
}
