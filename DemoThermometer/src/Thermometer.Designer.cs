namespace DemoThermometer
{
    partial class Thermometer
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int interval = 10;              //刻度数
        private int minValue = -40;
        private int maxValue = 60;

        private System.Drawing.Color thermoColor = System.Drawing.Color.Blue;       //温度颜色
        private System.Drawing.Color backGroundColor = System.Drawing.Color.SkyBlue;//背景色

        private float curValue;                 //当前温度 
        private System.Drawing.Font thermoFont = new System.Drawing.Font("宋体",10,System.Drawing.FontStyle.Regular);

        private string thermoTitle = "Temperature";

        private string thermoUnit = "℃";

        private bool showTip = false;

        private System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();

        public int Interval
        {
            get { return interval; }
            set { interval = value; Invalidate(); }
        }
        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; Invalidate(); }
        }
        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Invalidate(); }
        }
        public float CurValue
        {
            get { return curValue; }
            set { curValue = value; Invalidate(); }
        }
        public System.Drawing.Color ThermoColor
        {
            get { return thermoColor; }
            set { thermoColor = value; Invalidate(); }
        }
        public System.Drawing.Color BackGroundColor
        {
            get { return backGroundColor; }
            set { backGroundColor = value; Invalidate(); }
        }
        public System.Drawing.Font ThermoFont
        {
            get { return thermoFont; }
            set { thermoFont = value; Invalidate(); }
        }
        public string ThermoTitle
        {
            get { return thermoTitle; }
            set { thermoTitle = value; }
        }

        public string ThermoUnit
        {
            get { return thermoUnit; }
            set { thermoUnit = value; }
        }

        public bool ShowTip
        {
            get { return showTip; }
            set { showTip = value; }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Thermometer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Thermometer";
            this.Size = new System.Drawing.Size(35, 150);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
