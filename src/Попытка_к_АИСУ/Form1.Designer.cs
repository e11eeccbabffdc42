using System.Windows.Forms;

namespace Попытка_к_АИСУ {
    partial class Form1 {
        /// <summary>
        ///  Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        ///  Требуемый метод для поддержки конструктора — не изменяйте 
        ///  содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnPeople = new System.Windows.Forms.Button();
            this.btnZebra = new System.Windows.Forms.Button();
            this.btnTrafficLight = new System.Windows.Forms.Button();
            this.btnAddDenySign = new System.Windows.Forms.Button();
            this.btnAddDenyTruckSign = new System.Windows.Forms.Button();
            this.btnAddDenyTrailerSign = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button_stop = new System.Windows.Forms.Button();
            this.button_pause = new System.Windows.Forms.Button();
            this.button_start_training = new System.Windows.Forms.Button();
            this.button_stop_training = new System.Windows.Forms.Button();
            this.button_management_test = new System.Windows.Forms.Button();
            this.button_launch = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddDenyAllSign = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RedCar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedCar)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.HotTrack;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeight = 35;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView1.Size = new System.Drawing.Size(700, 700);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            // 
            // btnPeople
            // 
            this.btnPeople.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPeople.BackgroundImage")));
            this.btnPeople.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPeople.Location = new System.Drawing.Point(746, 12);
            this.btnPeople.Name = "btnPeople";
            this.btnPeople.Size = new System.Drawing.Size(40, 40);
            this.btnPeople.TabIndex = 2;
            this.btnPeople.UseVisualStyleBackColor = true;
            this.btnPeople.Click += new System.EventHandler(this.btnPeople_Click);
            // 
            // btnZebra
            // 
            this.btnZebra.Image = ((System.Drawing.Image)(resources.GetObject("btnZebra.Image")));
            this.btnZebra.Location = new System.Drawing.Point(792, 12);
            this.btnZebra.Name = "btnZebra";
            this.btnZebra.Size = new System.Drawing.Size(40, 40);
            this.btnZebra.TabIndex = 4;
            this.btnZebra.UseVisualStyleBackColor = true;
            this.btnZebra.Click += new System.EventHandler(this.btnZebra_Click);
            // 
            // btnTrafficLight
            // 
            this.btnTrafficLight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTrafficLight.BackgroundImage")));
            this.btnTrafficLight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTrafficLight.Location = new System.Drawing.Point(838, 12);
            this.btnTrafficLight.Name = "btnTrafficLight";
            this.btnTrafficLight.Size = new System.Drawing.Size(40, 40);
            this.btnTrafficLight.TabIndex = 5;
            this.btnTrafficLight.UseVisualStyleBackColor = true;
            this.btnTrafficLight.Click += new System.EventHandler(this.btnTrafficLights_Click);
            // 
            // btnAddDenySign
            // 
            this.btnAddDenySign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddDenySign.BackgroundImage")));
            this.btnAddDenySign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddDenySign.Location = new System.Drawing.Point(884, 12);
            this.btnAddDenySign.Name = "btnAddDenySign";
            this.btnAddDenySign.Size = new System.Drawing.Size(40, 40);
            this.btnAddDenySign.TabIndex = 8;
            this.btnAddDenySign.UseVisualStyleBackColor = true;
            this.btnAddDenySign.Click += new System.EventHandler(this.btnAddDenySign_Click);
            // 
            // btnAddDenyTruckSign
            // 
            this.btnAddDenyTruckSign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddDenyTruckSign.BackgroundImage")));
            this.btnAddDenyTruckSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddDenyTruckSign.Location = new System.Drawing.Point(930, 62);
            this.btnAddDenyTruckSign.Name = "btnAddDenyTruckSign";
            this.btnAddDenyTruckSign.Size = new System.Drawing.Size(40, 40);
            this.btnAddDenyTruckSign.TabIndex = 7;
            this.btnAddDenyTruckSign.UseVisualStyleBackColor = true;
            this.btnAddDenyTruckSign.Click += new System.EventHandler(this.btnAddDenyTruckSign_Click);
            // 
            // btnAddDenyTrailerSign
            // 
            this.btnAddDenyTrailerSign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddDenyTrailerSign.BackgroundImage")));
            this.btnAddDenyTrailerSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddDenyTrailerSign.Location = new System.Drawing.Point(976, 62);
            this.btnAddDenyTrailerSign.Name = "btnAddDenyTrailerSign";
            this.btnAddDenyTrailerSign.Size = new System.Drawing.Size(40, 40);
            this.btnAddDenyTrailerSign.TabIndex = 6;
            this.btnAddDenyTrailerSign.UseVisualStyleBackColor = true;
            this.btnAddDenyTrailerSign.Click += new System.EventHandler(this.btnAddDenyTrailerSign_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(746, 146);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 15;
            // 
            // button_stop
            // 
            this.button_stop.Location = new System.Drawing.Point(749, 193);
            this.button_stop.Name = "button_stop";
            this.button_stop.Size = new System.Drawing.Size(75, 23);
            this.button_stop.TabIndex = 16;
            this.button_stop.Text = "Стоп";
            this.button_stop.UseVisualStyleBackColor = true;
            // 
            // button_pause
            // 
            this.button_pause.Location = new System.Drawing.Point(749, 222);
            this.button_pause.Name = "button_pause";
            this.button_pause.Size = new System.Drawing.Size(75, 23);
            this.button_pause.TabIndex = 17;
            this.button_pause.Text = "Пауза";
            this.button_pause.UseVisualStyleBackColor = true;
            // 
            // button_start_training
            // 
            this.button_start_training.Location = new System.Drawing.Point(749, 251);
            this.button_start_training.Name = "button_start_training";
            this.button_start_training.Size = new System.Drawing.Size(102, 23);
            this.button_start_training.TabIndex = 18;
            this.button_start_training.Text = "Запуск обучения";
            this.button_start_training.UseVisualStyleBackColor = true;
            // 
            // button_stop_training
            // 
            this.button_stop_training.Location = new System.Drawing.Point(749, 280);
            this.button_stop_training.Name = "button_stop_training";
            this.button_stop_training.Size = new System.Drawing.Size(119, 23);
            this.button_stop_training.TabIndex = 19;
            this.button_stop_training.Text = "Остановка обучения";
            this.button_stop_training.UseVisualStyleBackColor = true;
            // 
            // button_management_test
            // 
            this.button_management_test.Location = new System.Drawing.Point(749, 309);
            this.button_management_test.Name = "button_management_test";
            this.button_management_test.Size = new System.Drawing.Size(119, 23);
            this.button_management_test.TabIndex = 20;
            this.button_management_test.Text = "Тест управления";
            this.button_management_test.UseVisualStyleBackColor = true;
            // 
            // button_launch
            // 
            this.button_launch.Location = new System.Drawing.Point(749, 338);
            this.button_launch.Name = "button_launch";
            this.button_launch.Size = new System.Drawing.Size(75, 23);
            this.button_launch.TabIndex = 21;
            this.button_launch.Text = "Запуск";
            this.button_launch.UseVisualStyleBackColor = true;
            this.button_launch.Click += new System.EventHandler(this.btnLaunch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(746, 105);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 22;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(827, 105);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 23;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddDenyAllSign
            // 
            this.btnAddDenyAllSign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddDenyAllSign.BackgroundImage")));
            this.btnAddDenyAllSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddDenyAllSign.Location = new System.Drawing.Point(884, 62);
            this.btnAddDenyAllSign.Name = "btnAddDenyAllSign";
            this.btnAddDenyAllSign.Size = new System.Drawing.Size(40, 40);
            this.btnAddDenyAllSign.TabIndex = 24;
            this.btnAddDenyAllSign.UseVisualStyleBackColor = true;
            this.btnAddDenyAllSign.Click += new System.EventHandler(this.btnAddDenyAllSign_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 700);
            this.panel1.TabIndex = 26;
            // 
            // RedCar
            // 
            this.RedCar.Image = global::Попытка_к_АИСУ.Properties.Resources.ЛА_Красный;
            this.RedCar.Location = new System.Drawing.Point(200, 680);
            this.RedCar.Margin = new System.Windows.Forms.Padding(0);
            this.RedCar.Name = "RedCar";
            this.RedCar.Size = new System.Drawing.Size(13, 29);
            this.RedCar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.RedCar.TabIndex = 27;
            this.RedCar.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.RedCar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnAddDenyAllSign);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.button_launch);
            this.Controls.Add(this.button_management_test);
            this.Controls.Add(this.button_stop_training);
            this.Controls.Add(this.button_start_training);
            this.Controls.Add(this.button_pause);
            this.Controls.Add(this.button_stop);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAddDenySign);
            this.Controls.Add(this.btnAddDenyTruckSign);
            this.Controls.Add(this.btnAddDenyTrailerSign);
            this.Controls.Add(this.btnTrafficLight);
            this.Controls.Add(this.btnZebra);
            this.Controls.Add(this.btnPeople);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Профессионалы X";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedCar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DataGridView dataGridView1;
        private Button btnPeople;
        private Button btnZebra;
        private Button btnTrafficLight;
        private Button btnAddDenySign;
        private Button btnAddDenyTruckSign;
        private Button btnAddDenyTrailerSign;
        private Label label1;
        private Button button_stop;
        private Button button_pause;
        private Button button_start_training;
        private Button button_stop_training;
        private Button button_management_test;
        private Button button_launch;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnAddDenyAllSign;
        private Panel panel1;
        private PictureBox RedCar;
    }
}
