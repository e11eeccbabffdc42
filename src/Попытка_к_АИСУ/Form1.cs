/*
 * Builds an editor for a 20 by 20 road map and recreates a SQL Server database each time the form
 * loads. roadModel holds the fixed road value of every cell, and roadElementModel maps cell
 * coordinates to placed elements. RenderAll and RenderBox turn that dictionary into 35-pixel
 * picture boxes on panel1, which sits over the grid so that each box covers the cell with the same
 * column and row. A palette button arms an element in SelectedRoadElement; the next grid click
 * writes it into the dictionary and redraws that one box, and Delete removes the selected key
 * before a full RenderAll. A message filter reroutes mouse messages for the grid, and the launch
 * button animates RedCar along a fixed path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using static Попытка_к_АИСУ.Properties.Resources;

namespace Попытка_к_АИСУ {
    public partial class Form1: Form, IMessageFilter {
        //Попытка работы с базой данных
        private void CreateDataBase() {
            
                //Строки для функционирования начала создания базы данных
                string CreateDataBase = "CREATE DATABASE ProffesionalsX";
                // Three-part names with an empty schema put both tables inside the new database,
                // even though the connection stays on whatever database the connection string
                // names.
                string CreateTable1 = "CREATE TABLE [ProffesionalsX]..[Cars_stats]([Id_light] INT PRIMARY KEY NOT NULL," +
                                                                                  "[Car_count_full_run] int NOT NULL," +
                                                                                  "[Car_average_in_minute] decimal(7,2) NOT NULL," +
                                                                                  "[Count_color_switches] int NOT NULL)";
                string CreateTable2 = "CREATE TABLE [ProffesionalsX]..[Traffic_light]([Car_id] INT PRIMARY KEY NOT NULL," +
                                                                                      "[Car_spawn_ticks] int NOT NULL," +
                                                                                      "[Car_exit_ticks] int NOT NULL)";
                

            // Everything from the connection onward shares one try block, so the first failing
            // step skips all later statements and ends in the catch's message box.
            try {
                //строка для функционирования удаления базы данных
                string DeleteDataBase = "IF DB_ID('ProffesionalsX') IS NOT NULL DROP DATABASE ProffesionalsX";

                
                // The connection string entry named ProffesionalsX must exist in the application
                // configuration; without it this line throws, and the catch reports the error.
                SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["ProffesionalsX"].ConnectionString);

                //Функционал программы

                SqlCommand command = new SqlCommand(CreateDataBase, con);
                SqlCommand createTable1 = new SqlCommand(CreateTable1, con);
                SqlCommand createTable2 = new SqlCommand(CreateTable2, con);
                SqlCommand deleteDataBase = new SqlCommand(DeleteDataBase, con);

                con.Open();

                // The drop runs first and only when DB_ID finds the database, so every start
                // replaces the database and its tables with empty ones instead of failing on
                // CREATE DATABASE for an existing name.
                deleteDataBase.ExecuteNonQuery();
                command.ExecuteNonQuery();
                // Both tables live in the database created just before, so these commands must
                // stay after CREATE DATABASE.
                createTable1.ExecuteNonQuery();
                createTable2.ExecuteNonQuery();
                MessageBox.Show("DataBase is Created Successfully", "Профессионалы X", MessageBoxButtons.OK,MessageBoxIcon.Information);
                con.Close();
            }
            catch (Exception ex) {
                // The full exception text, including the stack trace, is shown, and loading
                // continues because nothing is rethrown.
                MessageBox.Show(ex.ToString(), "Профессионалы X", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// These images are assigned in Form1_Load and are null until then; RenderBox and SetFocus
        /// hand them to picture boxes, so nothing should render before Form1_Load fills them.
        /// </summary>
        public Bitmap FocusImage { get; set; }
        public Image Red { get; set; }
        public Image Yellow { get; set; }
        public Image Green { get; set; }
        public Image RedCarU { get; set; }
        public Image RedCarD { get; set; }
        public Image RedCarL { get; set; }
        public Image RedCarR { get; set; }
        public Image PeopleRightImg { get; set; }
        public Image PeopleLeftImg { get; set; }
        public Image ZebraImg { get; set; }
        public Image ZebraRotateImg { get; set; }
        public Image DenyAllImg { get; set; }
        public Image DenyTruckImg { get; set; }
        public Image DenyTrailerImg { get; set; }

        /// <summary>
        /// Holds the element armed by a palette button until the next grid click. RoadElement.None
        /// is the enum's zero value, so the property starts unarmed, and CellClick resets it to
        /// None after each placement.
        /// </summary>
        private RoadElement SelectedRoadElement { get; set; }
        /// <summary>
        /// Cell of the most recent grid click, null until the first click; btnDelete_Click removes
        /// this key.
        /// </summary>
        private Coord CurrentSelected;
        /// <summary>
        /// Fixed road value per cell, indexed as [row, column], which is [Coord.Y, Coord.X]. Its 20
        /// by 20 size has to match the 20 rows and columns set in Form1_Load, because RenderBox
        /// indexes it with grid coordinates.
        /// </summary>
        private Road[,] roadModel =
        {
            { Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.L, Road.L, Road.L, Road.L, Road.L, Road.L, Road.LD, Road.UL, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.RD, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.UL, Road.L, Road.L, Road.L},

            { Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.L, Road.L, Road.L, Road.L, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.RD, Road.UR, Road.R, Road.R, Road.R},
            { Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R, Road.R, Road.R, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},

            { Road.L, Road.LD, Road.UL, Road.L, Road.LD, Road.L, Road.L, Road.L, Road.L, Road.L, Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.L},
            { Road.R, Road.R, Road.UR, Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.UR, Road.R, Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R},
            { Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},

            { Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.L, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.D, Road.L, Road.L, Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.L},
            { Road.L, Road.LD, Road.L, Road.L, Road.LD, Road.UL, Road.L, Road.L, Road.LD, Road.UL, Road.N, Road.R, Road.R, Road.R, Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R},

            { Road.R, Road.RD, Road.UR, Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.RD, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N,Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.D, Road.U, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},
            { Road.N, Road.D, Road.U, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N},

            { Road.L, Road.L, Road.U, Road.N, Road.D, Road.U, Road.N, Road.N, Road.D, Road.UL, Road.L, Road.L, Road.L, Road.L, Road.L,Road.LD, Road.UL, Road.L, Road.L, Road.L},
            { Road.R, Road.R, Road.U, Road.N, Road.D, Road.U, Road.N, Road.N, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.R, Road.RD, Road.UR, Road.R, Road.R, Road.R},
            { Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.N, Road.D, Road.U, Road.N, Road.N, Road.N}
        };

        /// <summary>
        /// Holds the starting elements, keyed by Coord(column, row). The initializer calls Add,
        /// which throws on a repeated key, so each coordinate may appear only once here; later
        /// placements go through the indexer and overwrite. For example, Coord(6, 1) is column 6,
        /// row 1, where roadModel[1, 6] is L, so that zebra is drawn with ZebraRotateImg.
        /// </summary>
        private Dictionary<Coord, RoadElement> roadElementModel = new Dictionary<Coord, RoadElement>() {
            {new Coord(1, 0), RoadElement.TrafficLights},
            {new Coord(11, 0), RoadElement.TrafficLights},
            {new Coord(3, 1), RoadElement.TrafficLights},
            {new Coord(0, 2), RoadElement.TrafficLights},
            {new Coord(10, 2), RoadElement.TrafficLights},
            {new Coord(15, 2), RoadElement.TrafficLights},
            {new Coord(1, 3), RoadElement.TrafficLights},
            {new Coord(2, 3), RoadElement.TrafficLights},
            {new Coord(12, 3), RoadElement.TrafficLights},
            {new Coord(17, 3), RoadElement.TrafficLights},
            {new Coord(3, 4), RoadElement.TrafficLights},
            {new Coord(7, 5), RoadElement.TrafficLights},
            {new Coord(16, 5), RoadElement.TrafficLights},
            {new Coord(2, 6), RoadElement.TrafficLights},
            {new Coord(1, 7), RoadElement.TrafficLights},
            {new Coord(11, 7), RoadElement.TrafficLights},
            {new Coord(3, 8), RoadElement.TrafficLights},
            {new Coord(6, 8), RoadElement.TrafficLights},
            {new Coord(13, 8), RoadElement.TrafficLights},
            {new Coord(17, 8), RoadElement.TrafficLights},
            {new Coord(0, 9), RoadElement.TrafficLights},
            {new Coord(10, 9), RoadElement.TrafficLights},
            {new Coord(14, 9), RoadElement.TrafficLights},
            {new Coord(5, 10), RoadElement.TrafficLights},
            {new Coord(16, 10), RoadElement.TrafficLights},
            {new Coord(4, 12), RoadElement.TrafficLights},
            {new Coord(8, 12), RoadElement.TrafficLights},
            {new Coord(9, 12), RoadElement.TrafficLights},
            {new Coord(12, 12), RoadElement.TrafficLights},
            {new Coord(17, 12), RoadElement.TrafficLights},
            {new Coord(6, 13), RoadElement.TrafficLights},
            {new Coord(14, 13), RoadElement.TrafficLights},
            {new Coord(3, 14), RoadElement.TrafficLights},
            {new Coord(16, 14), RoadElement.TrafficLights},
            {new Coord(2, 15), RoadElement.TrafficLights},
            {new Coord(5, 15), RoadElement.TrafficLights},
            {new Coord(8, 16), RoadElement.TrafficLights},
            {new Coord(15, 16), RoadElement.TrafficLights},
            {new Coord(10, 17), RoadElement.TrafficLights},
            {new Coord(17, 17), RoadElement.TrafficLights},
            {new Coord(0, 18), RoadElement.TrafficLights},
            {new Coord(14, 18), RoadElement.TrafficLights},
            {new Coord(16, 19), RoadElement.TrafficLights},

            {new Coord(6, 1), RoadElement.Zebra},
            {new Coord(6, 2), RoadElement.Zebra},
            {new Coord(11, 5), RoadElement.Zebra},
            {new Coord(12, 5), RoadElement.Zebra},
            {new Coord(15, 6), RoadElement.Zebra},
            {new Coord(16, 6), RoadElement.Zebra},
            {new Coord(8, 8), RoadElement.Zebra},
            {new Coord(8, 9), RoadElement.Zebra},
            {new Coord(4, 17), RoadElement.Zebra},
            {new Coord(5, 17), RoadElement.Zebra},
            {new Coord(12, 17), RoadElement.Zebra},
            {new Coord(12, 18), RoadElement.Zebra},

            {new Coord(16, 2), RoadElement.DenyAll},
            {new Coord(17, 13), RoadElement.DenyAll},
            {new Coord(4, 15), RoadElement.DenyAll},
            {new Coord(3, 5), RoadElement.DenyTruck},
            {new Coord(14, 17), RoadElement.DenyTruck},
            {new Coord(10, 18), RoadElement.DenyTruck},
            {new Coord(10, 1), RoadElement.DenyTrailer},
            {new Coord(3, 2), RoadElement.DenyTrailer},
            {new Coord(14, 12), RoadElement.DenyTrailer},

            {new Coord(6, 0), RoadElement.People},
            {new Coord(17, 6), RoadElement.People},
            {new Coord(8, 7), RoadElement.People},
            {new Coord(12, 16), RoadElement.People},
            {new Coord(6, 17), RoadElement.People},
        };

        /// <summary>
        /// None must stay the first member, because it is the default of SelectedRoadElement and
        /// the fallback RenderBox uses for cells without an entry.
        /// </summary>
        private enum RoadElement {
            None,
            People,
            Zebra,
            TrafficLights,
            DenyAll,
            DenyTruck,
            DenyTrailer
        }

        /// <summary>
        /// RenderBox reads these values only to test for R or L when choosing the zebra image.
        /// </summary>
        private enum Road {
            N, R, L, U, D, RD, LD, UR, UL
        }

        /// <summary>
        /// Moves RedCar and panel1 onto the grid after the designer has created them, so
        /// InitializeComponent must run first.
        /// </summary>
        public Form1() {
            InitializeComponent();
            // Карта с элементами и машина лежат на таблице, как их задумал конструктор форм (под Mono таблица иначе закрывает их)
            dataGridView1.Controls.Add(RedCar);
            // RedCar was added to the grid just before panel1, and each later addition goes lower
            // in z-order, so the car is drawn above the element pictures. From here on, both
            // controls use grid coordinates.
            dataGridView1.Controls.Add(panel1);
            // panel1 and the grid both sit at (12, 12) on the form, so inside the grid panel1
            // belongs at (0, 0) to keep box (X*35, Y*35) over cell (X, Y).
            panel1.Location = Point.Empty;
            // Converts RedCar's designer position from form coordinates to grid coordinates: (200,
            // 680) minus the grid's (12, 12) gives (188, 668).
            RedCar.Location = new Point(RedCar.Left - dataGridView1.Left, RedCar.Top - dataGridView1.Top);
            // Registers PreFilterMessage for every message that this application's message loop
            // dispatches.
            Application.AddMessageFilter(this);
        }

        // Под Mono мышь над картинкой элемента (она выключена вместе с panel1) приходит таблице в координатах картинки:
        // сообщение передаётся таблице заново, с точкой в её координатах.
        public bool PreFilterMessage(ref Message m) {
            // Lets everything through except mouse messages from WM_MOUSEMOVE (0x0200) to
            // WM_MBUTTONDBLCLK (0x0209) that target the grid's own window.
            if (m.Msg < 0x0200 || m.Msg > 0x0209 || Control.FromHandle(m.HWnd) != dataGridView1) {
                return false;
            }
            // The cursor position comes from the screen rather than from lParam, because that
            // lParam is relative to another window.
            Point point = dataGridView1.PointToClient(MousePosition);
            // Packs the point as Win32 does, with Y in the high word and X in the low 16 bits; the
            // mask keeps a negative X from spilling into Y. For example, (70, 105) becomes
            // 0x00690046.
            IntPtr lParam = (IntPtr)(point.Y << 16 | point.X & 0xFFFF);
            // A message that already carries the right point takes the normal path untouched, so
            // only messages with a mismatched position are rerouted.
            if (m.LParam == lParam) {
                return false;
            }
            m.LParam = lParam;
            // Calls the protected WndProc through reflection, and the virtual call reaches the
            // grid's own override. This call does not pass through the message loop, so the filter
            // never sees the rewritten message again.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dataGridView1, new object[] { m });
            // Returning true drops the original message, so the grid does not handle it twice.
            return true;
        }

        private void Form1_Load(object sender, EventArgs e) {

            // Twenty columns and rows of 35 pixels fill exactly the 700 by 700 grid and panel1,
            // and match roadModel's size.
            dataGridView1.ColumnCount = 20;
            dataGridView1.RowCount = 20;

            // The database rebuild runs during Load, before the form is first shown, and its
            // message box blocks until it is dismissed.
            CreateDataBase();

            // The palette stays hidden until Добавить reveals it, and Delete stays disabled until
            // a click selects an existing element.
            btnPeople.Visible = false;
            btnAddDenySign.Visible = false;
            btnZebra.Visible = false ;
            btnTrafficLight.Visible = false;
            btnAddDenyTruckSign.Visible = false ;
            btnAddDenyTrailerSign.Visible = false; 
            btnAddDenyAllSign.Visible = false;
            btnDelete.Enabled = false;

            Red = Попытка_к_АИСУ.Properties.Resources.СветофорК;
            Yellow = Попытка_к_АИСУ.Properties.Resources.Светофор;
            Green = Попытка_к_АИСУ.Properties.Resources.СветофорЗ;
            PeopleRightImg = Попытка_к_АИСУ.Properties.Resources.Пешеход;
            PeopleLeftImg = Попытка_к_АИСУ.Properties.Resources.Пешеход;
            // RotateFlip changes the image object it is called on instead of returning a new
            // image; here it mirrors PeopleLeftImg horizontally.
            PeopleLeftImg.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
            ZebraImg = Попытка_к_АИСУ.Properties.Resources.Пешеходный_переход;
            ZebraRotateImg = Попытка_к_АИСУ.Properties.Resources.Пешеходный_переход;
            // Gives the zebra a quarter turn; RenderBox picks this version for cells whose road
            // value is R or L.
            ZebraRotateImg.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
            DenyAllImg = Попытка_к_АИСУ.Properties.Resources.Движение_запрещено;
            DenyTruckImg = Попытка_к_АИСУ.Properties.Resources.Проезд_грузовых_запрещен;
            DenyTrailerImg = Попытка_к_АИСУ.Properties.Resources.Проезд_с_прицепом_запрещен;

            RedCarU = Попытка_к_АИСУ.Properties.Resources.ЛА_Красный;
            RedCarD = Попытка_к_АИСУ.Properties.Resources.ЛА_Красный;
            // Rotate180FlipX is a 180-degree turn followed by a horizontal mirror, which together
            // make a vertical flip of the car picture.
            RedCarD.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            RedCarR = Попытка_к_АИСУ.Properties.Resources.ЛА_Красный;
            // A quarter turn clockwise (90) and counterclockwise (270) give the two sideways
            // sprites, which RedCarMove pairs with a 29 by 13 size instead of 13 by 29.
            RedCarR.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
            RedCarL = Попытка_к_АИСУ.Properties.Resources.ЛА_Красный;
            RedCarL.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);

            // Builds the selection frame used as a PictureBox background. The 4-pixel pen is
            // centred on a rectangle lying on the bitmap's edges, so about 2 pixels of it land
            // inside, and the boxes' 2-pixel padding keeps the stretched element image from
            // covering that band.
            FocusImage = new Bitmap(35, 35);
            using (Graphics g = Graphics.FromImage(FocusImage)) {
                g.Clear(Color.Transparent);
                g.DrawRectangle(new Pen(Color.DeepSkyBlue, 4), 0, 0, 35, 35);
            }

            // Column width and row height must equal the 35-pixel box size used in AddBox and
            // FocusImage, or boxes drift off their cells.
            for (int i = 0; i < 20; i++) {
                dataGridView1.Columns[i].Width = 35;
                dataGridView1.Rows[i].Height = 35;
            }
            // Rendering comes last because RenderBox hands the image properties set above to the
            // boxes.
            RenderAll();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Headers are hidden in the designer, so the indices come from the 20 by 20 cells and
            // can index roadModel directly.
            CurrentSelected = new Coord() { X = e.ColumnIndex, Y = e.RowIndex };
            
            // With an element armed, the click stores it through the indexer, replacing any
            // element already on that cell. It then redraws only that box and disarms, so each
            // palette choice places one element.
            if (SelectedRoadElement != RoadElement.None) {
                switch (SelectedRoadElement) {
                    case RoadElement.People:
                        roadElementModel[CurrentSelected] = RoadElement.People;
                        RenderBox(CurrentSelected);
                        break;
                    case RoadElement.Zebra:
                        roadElementModel[CurrentSelected] = RoadElement.Zebra;
                        RenderBox(CurrentSelected);
                        break;
                    case RoadElement.DenyAll:
                        roadElementModel[CurrentSelected] = RoadElement.DenyAll;
                        RenderBox(CurrentSelected);
                        break;
                    case RoadElement.DenyTruck:
                        roadElementModel[CurrentSelected] = RoadElement.DenyTruck;
                        RenderBox(CurrentSelected);
                        break;
                    case RoadElement.DenyTrailer:
                        roadElementModel[CurrentSelected] = RoadElement.DenyTrailer;
                        RenderBox(CurrentSelected);
                        break;
                    case RoadElement.TrafficLights:
                        roadElementModel[CurrentSelected] = RoadElement.TrafficLights;
                        RenderBox(CurrentSelected);
                        break;
                    default:
                        break;
                }
                SelectedRoadElement = RoadElement.None;
                SetFocus(CurrentSelected);
                btnDelete.Enabled = true;
                return;
            }
            // Without an armed element, the click selects only if a box exists. Boxes exist
            // exactly for the keys in roadElementModel, because RenderBox adds one per placed key
            // and RenderAll removes the rest.
            string boxName = MakeBoxName(CurrentSelected);
            
            if (panel1.Controls.Find(boxName, false).Length == 0) {
                // A click on an empty cell clears any frame and disables Delete; CurrentSelected
                // then points at a cell that Delete would not find anyway.
                SetFocus(null);
                btnDelete.Enabled = false;
                return;
            }
            SetFocus(CurrentSelected);
            btnDelete.Enabled = true;
        }

        /// <summary>
        /// Performs the full redraw used at load and after Delete: it creates or updates one box
        /// per dictionary entry, then drops boxes whose key is gone. Layout is suspended so the
        /// many additions don't each trigger a layout pass.
        /// </summary>
        private void RenderAll() {
            panel1.SuspendLayout();

            foreach (KeyValuePair<Coord, RoadElement> entry in roadElementModel) {
                RenderBox(entry.Key);
            }

            // Здесь придется явно копировать во временный список, чтобы не модифицировать коллекцию панели во время операции чтения
            List<PictureBox> removingPictureBoxes = new List<PictureBox>();
            foreach (Control control in panel1.Controls) {
                if (control is PictureBox picture) {
                    // Every box on panel1 is named by MakeBoxName, so parsing the name back gives
                    // its key; a PictureBox named any other way would make MakeCoord throw.
                    Coord coord = MakeCoord(picture.Name);
                    if (!roadElementModel.ContainsKey(coord)) {
                        removingPictureBoxes.Add(picture);
                    }
                }
            }
            foreach (PictureBox removingPictureBox in removingPictureBoxes) {
                panel1.Controls.Remove(removingPictureBox);
            }
            panel1.ResumeLayout();
        }

        /// <summary>
        /// Picks the image for one cell from its element and road value, then passes it to AddBox;
        /// a cell without an entry gets a box with no image.
        /// </summary>
        private void RenderBox(Coord c) {
            if (!roadElementModel.TryGetValue(c, out RoadElement roadElement)) {
                roadElement = RoadElement.None;
            }
            Image image = null;
            Road road = roadModel[c.Y, c.X];
            switch (roadElement) {
                case RoadElement.People:
                    image = PeopleRightImg;
                    break;
                case RoadElement.Zebra:
                    // For example, Coord(11, 5) reads roadModel[5, 11], which is D, so it gets
                    // ZebraImg; Coord(6, 1) reads L and gets ZebraRotateImg.
                    image = road == Road.R || road == Road.L ? ZebraRotateImg : ZebraImg;
                    break;
                case RoadElement.DenyAll:
                    image = DenyAllImg;
                    break;
                case RoadElement.DenyTruck:
                    image = DenyTruckImg;
                    break;
                case RoadElement.DenyTrailer:
                    image = DenyTrailerImg;
                    break;
                case RoadElement.TrafficLights:
                    // Placed traffic lights are always drawn green; the colour cycle in
                    // btnTrafficLights_Click changes only the palette button.
                    image = Green;
                    break;
                default:
                    image = null;
                    break;
            }
            AddBox(c, image);
        }

        /// <summary>
        /// Looks boxes up by name among panel1's direct children, so each cell has at most one box
        /// and repeated renders reuse it.
        /// </summary>
        private void AddBox(Coord c, Image image) {
            string name = MakeBoxName(c);
            var find = panel1.Controls.Find(name, false);
            PictureBox picture = null;
            if (find.Length == 0) {
                // A new box sits at the cell's pixel origin; for example, Coord(3, 4) lands at
                // Left 105, Top 140.
                picture = new PictureBox {
                    Image = image,
                    Name = name,
                    Height = 35,
                    Width = 35,
                    Left = c.X * 35,
                    Top = c.Y * 35,
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    Padding = new Padding(2),
                };
                panel1.Controls.Add(picture);
            }
            else {
                picture = (PictureBox)find[0];
                // The image is assigned only when the reference differs, so RenderAll does not
                // repaint unchanged boxes.
                if (picture.Image != image) {
                    picture.Image = image;
                }
            }
        }

        /// <summary>
        /// Frames at most one box: the box named for coord gets FocusImage and every other box
        /// loses its frame; passing null clears them all.
        /// </summary>
        private void SetFocus(Coord coord) {
            foreach (Control control in panel1.Controls) {
                if (control is PictureBox picture) {
                    if (coord != null && picture.Name == MakeBoxName(coord.X, coord.Y)) {
                        picture.BackgroundImage = FocusImage;
                    } else {
                        picture.BackgroundImage = null;
                    }
                }
            }
        }

        /// <summary>
        /// Names follow the format box_{column}_{row}, for example box_12_5; MakeCoord is the
        /// inverse, so both must change together.
        /// </summary>
        private static string MakeBoxName(int columnIndex, int rowIndex) {
            return $"box_{columnIndex}_{rowIndex}";
        }
        /// <summary>
        /// Splits on underscores, so "box_12_5" gives Coord(12, 5).
        /// </summary>
        private static Coord MakeCoord(string boxName) {
            string[] indexesString = boxName.Split('_');
            return new Coord(int.Parse(indexesString[1]), int.Parse(indexesString[2]));
        }
        private static string MakeBoxName(Coord coord) {
            return MakeBoxName(coord.X, coord.Y);
        }

        /// <summary>
        /// Mutable column and row pair used as a dictionary key with value equality. X and Y must
        /// not change while an instance is a key, or its hash no longer matches its bucket.
        /// </summary>
        private class Coord {
            /// <summary>
            /// The parameterless constructor serves the object initializer in CellClick.
            /// </summary>
            public Coord() {
            }
            public Coord(int X, int Y) : this() {
                this.X = X;
                this.Y = Y;
            }
            public int X { get; set; }
            public int Y { get; set; }

            public override bool Equals(object obj) {
                if (obj == null)
                    return false;
                if (obj == this)
                    return true;
                if (obj is Coord coord) {
                    return X == coord.X && Y == coord.Y;
                }
                return false;
            }

            /// <summary>
            /// The hash comes from the value tuple, so equal X and Y give equal hashes, as Equals
            /// requires.
            /// </summary>
            public override int GetHashCode() {
                return (this.X, this.Y).GetHashCode();
            }
        }

        /// <summary>
        /// Moves RedCar one pixel per step with a 10 ms pause, along straight runs: up 378, left
        /// 110, up 110, right 203, up 35, left 205, up 140. From the start at (188, 668), the
        /// top-left corner ends at (76, 5). Each run starts wherever the car currently is, because
        /// nothing resets its position or image. Each await resumes on the UI thread, so the
        /// control updates stay there.
        /// </summary>
        private async void RedCarMove() {
            int x = RedCar.Location.X;
            int y = RedCar.Location.Y;

            // The runs add up to 1181 steps, so at 10 ms a step a full trip takes at least about
            // 12 seconds.
            for (int i = 0; i < 378; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X, RedCar.Location.Y - 1);
                await System.Threading.Tasks.Task.Delay(10);
            }
            // Turning sideways swaps the sprite and sets the size to 29 by 13, while Location, the
            // top-left corner, stays where it was.
            RedCar.Image = RedCarL;
            RedCar.Size = new Size(29, 13);
            for (int i = 0; i < 110; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X - 1, RedCar.Location.Y);
                await System.Threading.Tasks.Task.Delay(10);
            }
            RedCar.Image = RedCarU;
            RedCar.Size = new Size(13, 29);
            for (int i = 0; i < 110; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X, RedCar.Location.Y - 1);
                await System.Threading.Tasks.Task.Delay(10);
            }
            RedCar.Image = RedCarR;
            RedCar.Size = new Size(29, 13);
            for (int i = 0; i < 203; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X + 1, RedCar.Location.Y);
                await System.Threading.Tasks.Task.Delay(10);
            }
            RedCar.Image = RedCarU;
            RedCar.Size = new Size(13, 29);
            for (int i = 0; i < 35; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X, RedCar.Location.Y - 1);
                await System.Threading.Tasks.Task.Delay(10);
            }
            RedCar.Image = RedCarL;
            RedCar.Size = new Size(29, 13);
            for (int i = 0; i < 205; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X - 1, RedCar.Location.Y);
                await System.Threading.Tasks.Task.Delay(10);
            }
            RedCar.Image = RedCarU;
            RedCar.Size = new Size(13, 29);
            for (int i = 0; i < 140; i++) {
                RedCar.Location = new System.Drawing.Point(RedCar.Location.X, RedCar.Location.Y - 1);
                await System.Threading.Tasks.Task.Delay(10);
            }
        }
        
        private void btnPeople_Click(object sender, EventArgs e) {
            // The next grid click places the armed element, and arming replaces any element armed
            // earlier.
            SelectedRoadElement = RoadElement.People;
        }

        private void btnZebra_Click(object sender, EventArgs e) {
            SelectedRoadElement = RoadElement.Zebra;
        }

        private async void btnTrafficLights_Click(object sender, EventArgs e) {

            // Arms traffic lights at once, then cycles only this button's own picture through red,
            // yellow, green and back to red over three seconds. A second click during the cycle
            // starts another, overlapping cycle.
            SelectedRoadElement = RoadElement.TrafficLights;
            btnTrafficLight.BackgroundImage = Red;
            await System.Threading.Tasks.Task.Delay(1000);
            btnTrafficLight.BackgroundImage = Yellow;
            await System.Threading.Tasks.Task.Delay(1000);
            btnTrafficLight.BackgroundImage = Green;
            await System.Threading.Tasks.Task.Delay(1000);
            btnTrafficLight.BackgroundImage = Red;
        }

        private void btnAddDenyTrailerSign_Click(object sender, EventArgs e) {
            // Each of the three sign choices hides the sub-palette, copies its icon onto the
            // parent sign button so that button shows the current choice, and arms the matching
            // element.
            btnAddDenyAllSign.Visible = false;
            btnAddDenyTruckSign.Visible = false;
            btnAddDenyTrailerSign.Visible = false;
            btnAddDenySign.BackgroundImage = btnAddDenyTrailerSign.BackgroundImage;
            SelectedRoadElement = RoadElement.DenyTrailer;
        }
        private void btnAddDenyTruckSign_Click(object sender, EventArgs e) {
            btnAddDenyAllSign.Visible = false;
            btnAddDenyTruckSign.Visible = false;
            btnAddDenyTrailerSign.Visible = false;
            btnAddDenySign.BackgroundImage = btnAddDenyTruckSign.BackgroundImage;
            SelectedRoadElement = RoadElement.DenyTruck;
        }
        private void btnAddDenyAllSign_Click(object sender, EventArgs e) {
            btnAddDenyAllSign.Visible = false;
            btnAddDenyTruckSign.Visible = false;
            btnAddDenyTrailerSign.Visible = false;
            btnAddDenySign.BackgroundImage = btnAddDenyAllSign.BackgroundImage;
            SelectedRoadElement = RoadElement.DenyAll;
        }

        private void btnAddDenySign_Click(object sender, EventArgs e) {
            // Only reveals the three sign choices; arming happens when one of them is clicked.
            btnAddDenyAllSign.Visible = true;
            btnAddDenyTruckSign.Visible = true;
            btnAddDenyTrailerSign.Visible = true;
        }

        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the hovered cell's column and row, which match the Coord of a box on that
            // cell.
            label1.Text = $"Колонка:{e.ColumnIndex}  Строка:{e.RowIndex}";
        }
                
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
                label1.Text = String.Empty;
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            // Reveals the four top-level palette buttons, which stay visible after that.
            btnPeople.Visible = true;
            btnAddDenySign.Visible = true;
            btnZebra.Visible = true;
            btnTrafficLight.Visible = true;

        }

        private void btnDelete_Click(object sender, EventArgs e) {
            // Delete is enabled only while CurrentSelected holds a cell with an element, and
            // Remove does nothing on a missing key. RenderAll then drops the box that no longer
            // has a key.
            roadElementModel.Remove(CurrentSelected);
            btnDelete.Enabled = false;
            RenderAll();
        }

        private void btnLaunch_Click(object sender, EventArgs e) {
            // Starts RedCarMove without awaiting it; each click starts another run on the same
            // RedCar, and overlapping runs add up their moves.
            RedCarMove();
        }
    }
}
