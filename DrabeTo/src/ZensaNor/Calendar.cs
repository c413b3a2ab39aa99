using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;

namespace ZensaNor
{
  /// <summary>
  /// Delegate que gerencia o evento de click em um dia
  /// </summary>
  /// <param name="sender">Referência do componente que desencadeou o evento</param>
  /// <param name="day">Retorna o dia da data selecionada</param>
  /// <param name="buttonsMouse">Retorna qual botão do mouse foi clicado</param>
  public delegate void ClickDayHandle(Object sender, int day, MouseButtons buttonsMouse);
  /// <summary>
  /// Componente que implementa um Calendário com índice de semana, propriedades para selecionar uma data na interface e tratamento de eventos
  /// </summary>
  public class Calendar : UserControl
  {
    private int selectedDayWithBorder;
    private System.Drawing.Color dayBorderColor;
    private Size letterSize = Size.Empty;
    private Color[][] colors;
    private int buttonHeight;
    private int buttonWidth;
    private Brush markDayColor = Brushes.Black;
    private Rectangle selectedDay;
    private int titleHeight;
    private int[][] matrixDays;
    private Color titlecolor;
    private Color titleforecolor;
    private System.Windows.Forms.Button btnLeft;
    private System.Windows.Forms.Button btnRight;
    private int weekDayLength;
    private string culture = CultureInfo.CurrentCulture.Name;
    private int dayPaint;
    private bool ignoreFocus;
    private List<DateTime> markDays;
    private DateTime selectedDate;
    /// <summary>
    /// Cria uma nova instância da classe calendar
    /// </summary>
    public Calendar()
    {
      weekDayLength = 2;
      InitializeComponent();
      InitializeProperties();
    }
    #region private methods
    private void InitializeComponent()
    {
      this.Name = "Calendar";
      this.Size = new System.Drawing.Size(199, 155);
      this.ForeColorChanged += new System.EventHandler(Calendar_ForeColorChanged);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(Calendar_MouseUp);
      this.BackColorChanged += new System.EventHandler(Calendar_BackColorChanged);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(Calendar_MouseDown);
      this.DoubleClick += new EventHandler(Calendar_DoubleClick);
    }
    private void InitializeProperties()
    {
      // One entry per possible day (index day - 1); [0] is the back colour and [1] the fore
      // colour.
      this.colors = new Color[31][];
      for (int i = 0; i < 31; i++)
      {
        this.colors[i] = new Color[2];
        this.colors[i][0] = this.BackColor;
        this.colors[i][1] = Color.Black;
      }
      // The cell width is measured while weekDayLength is still 2 from the constructor; it becomes
      // 3 only at the end of this method and letterSize is not measured again.
      this.letterSize = new Size(GetLetterWidth(weekDayLength), 16);
      this.buttonWidth = 22;
      this.buttonHeight = 17;
      this.SetStyle(ControlStyles.ResizeRedraw, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.DoubleBuffer, true);
      this.titlecolor = Color.FromKnownColor(KnownColor.ActiveCaption);
      this.titleforecolor = Color.FromKnownColor(KnownColor.ActiveCaptionText);
      // This runs before matrixDays is allocated, so the setter skips the grid and
      // highlight-rectangle update; the grid is filled on the first paint by WriteMonthDays.
      this.SelectedDate = DateTime.Today;
      CreateButtons();
      this.matrixDays = new int[6][];
      for (int i = 0; i < 6; i++)
      {
        this.matrixDays[i] = new int[7];
      }
      this.selectedDay = new Rectangle();
      this.titleHeight = 25;
      // With 3 letters the title uses the full month name ("MMMM yyyy"); only a length of 2 gives
      // the short form.
      this.weekDayLength = 3;
      this.dayPaint = -1;
      this.selectedDayWithBorder = 0;
    }
    private void CreateButtons()
    {
      btnLeft = new System.Windows.Forms.Button();
      btnRight = new System.Windows.Forms.Button();
      btnLeft.BackColor = Color.FromKnownColor(KnownColor.Control);
      btnRight.BackColor = Color.FromKnownColor(KnownColor.Control);
      btnLeft.Bounds = new Rectangle(2, 5, this.buttonWidth, this.buttonHeight);
      btnRight.Bounds = new Rectangle(this.Width - (this.buttonWidth + 11), 5, this.buttonWidth, this.buttonHeight);
      btnLeft.Paint += new PaintEventHandler(this.btnLeft_Paint);
      btnRight.Paint += new PaintEventHandler(this.btnRight_Paint);
      btnLeft.Click += new EventHandler(this.btnLeft_Click);
      btnRight.Click += new EventHandler(this.btnRight_Click);
      this.Controls.Add(btnLeft);
      this.Controls.Add(btnRight);
    }
    #endregion private methods
    #region Propertys
    /// <summary>
    /// Propriedade utilizada para margar o quadrado ao redor da data selecionada no calendário, aparecendo apenas quando o calendário for o controle do formulário
    /// </summary>
    public bool IgnoreFocus
    {
      get
      {
        return ignoreFocus;
      }
      set
      {
        ignoreFocus = value;
      }
    }

    /// <summary>
    /// Retorna ou ajusta a cor de marcação dos dias no calendario
    /// </summary>
    public Brush MarkDayColor
    {
      get
      {
        return this.markDayColor;
      }
      set
      {
        this.markDayColor = value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Retorna uma lista com os dias marcados
    /// </summary>
    public List<DateTime> MarkDays
    {
      get
      {
        return this.markDays;
      }
      set
      {
        this.markDays = value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Retorna ou ajusta os botões <strong><em>Mês Anterior</em></strong> e <strong><em>Próximo Mês</em></strong>
    /// Exibidos em cada lado da Barra de Títulos do controle
    /// </summary>
    public bool ViewButtons
    {
      get
      {
        return btnLeft.Visible;
      }
      set
      {
        // The buttons can be shown only while the title bar is visible.
        btnLeft.Visible = btnRight.Visible = value && ViewTitle;
      }
    }

    /// <summary>
    /// Retorna ou ajusta a exibição da barra de Titulos
    /// </summary>
    public bool ViewTitle
    {
      get
      {
        return titleHeight > 0;
      }
      set
      {
        // The title height is either 25 or 0; every row offset in the control is based on it.
        titleHeight = value ? 25 : 0;
        Invalidate();
      }
    }

    /// <summary>
    /// Retorna ou ajusta a cultura para utilização no controle calendar
    /// </summary>
    public string Culture
    {
      get
      {
        return culture;
      }
      set
      {
        try
        {
          // The name is kept only if a specific culture can be created from it; an invalid name is
          // ignored and the previous culture stays.
          System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(System.Convert.ToString(value));
          culture = System.Convert.ToString(value);
        }
        catch { }
      }
    }
    /// <summary>
    /// Retorna ou ajusta a Cor da barra de Títulos do Calendário 
    /// </summary>
    public Color TitleColor
    {
      get
      {
        return titlecolor;
      }
      set
      {
        titlecolor = value;
      }
    }
    /// <summary>
    /// Retorna e ajusta a cor da fonte da barra de Títulos
    /// </summary> 
    public Color TitleForeColor
    {
      get
      {
        return titleforecolor;
      }
      set
      {
        titleforecolor = value;
      }
    }
    /// <summary>
    /// Retorna ou ajusta o dia desenhado com borda no calendário
    /// </summary>
    public int SelectedDayWithBorder
    {
      get
      {
        return this.selectedDayWithBorder;
      }
      set
      {
        if (selectedDayWithBorder != value)
        {
          this.selectedDayWithBorder = value;
          this.Invalidate();
        }
      }
    }
    /// <summary>
    /// Retorna ou ajusta a data selecionada no calendário
    /// </summary>
    public DateTime SelectedDate
    {
      get
      {
        return this.selectedDate;
      }
      set
      {
        if (this.selectedDate != value)
        {
          // The grid is rebuilt only when the month or year changes, since same-month dates share
          // the layout.
          bool mudouMes = (this.selectedDate.Year != value.Year || this.selectedDate.Month != value.Month);
          this.selectedDate = value;
          if (this.matrixDays != null)
          {
            // Row 1 always starts at column 0 for a filled month, so a non-positive value here
            // means the grid has not been built yet, as on the first set after the matrix is
            // allocated.
            if (mudouMes || this.matrixDays[1][0] <= 0)
            {
              CleanMatrixDays();
              InitializeMatrixDays();
            }
            // Day rows start one header row (16 px, the letter height) below the title bar, the
            // same offset Calendar_MouseDown and RefreshCalendar use.
            int y = this.titleHeight + 16;
            for (int i = 0; i < 6; i++)
            {
              for (int j = 0; j < 7; j++)
              {
                if (this.matrixDays[i][j] == this.selectedDate.Day)
                {
                  this.selectedDay.X = j * this.letterSize.Width;
                  this.selectedDay.Y = i * this.letterSize.Height + y;
                  this.selectedDay.Width = this.letterSize.Width - 1;
                  this.selectedDay.Height = this.letterSize.Height - 2;
                  // Setting i to 6 and breaking leaves both loops once the day is found.
                  i = 6; break;
                }
              }
            }
          }
          // SelectedDateChanged fires only when the value actually changes, and before the control
          // is repainted.
          if (SelectedDateChanged != null)
          {
            this.SelectedDateChanged(this, System.EventArgs.Empty);
          }
          this.Invalidate();
        }
      }
    }
    #endregion "Propertys"
    #region Events
    /// <summary>
    /// Utilizado para controlar o evento clicar em determinado dia do calendario
    /// </summary>
    [Category("Action")]
    [Description("Ocorre quando clicado em determinado dia")]
    public event ClickDayHandle ClickDayEvent;
    /// <summary>
    /// Utilizado para controlar o evento dblclick dentro do controle calendar
    /// </summary>
    [Category("Action")]
    [Description("Ocorre quando dado um dois cliques no calendar")]
    public event EventHandler DoubleClickDayEvent;

    /// <summary>
    /// Utilizado para controlar quando trocar a data selecionada
    /// </summary>
    [Category("Action")]
    [Description("Utilizado para controlar quando trocar a data selecionada")]
    public event EventHandler SelectedDateChanged;
    #endregion Events
    #region Public methods
    /// <summary>
    /// Restaura as cores e a seleção ao formato inicial
    /// </summary>
    public void RestoreColors()
    {
      this.colors = new Color[31][];
      for (int i = 0; i < 31; i++)
      {
        this.colors[i] = new Color[2];
        this.colors[i][0] = this.BackColor;
        this.colors[i][1] = Color.Black;
      }
      this.selectedDay = new Rectangle();
      this.dayPaint = -1;
      this.selectedDayWithBorder = 0;
      this.Invalidate();
    }
    /// <summary>
    /// Desenha na cor <strong><em>border</em></strong> a borda do dia indicado na variavel <strong><em>day</em></strong> no Componente <strong><em>Calendar</em></strong>
    /// </summary>
    public void ItBorderDay(int day, Color border)
    {
      this.dayBorderColor = border;
      // Setting the field directly bypasses the SelectedDayWithBorder setter, so Invalidate is
      // called here even when the day is unchanged.
      this.selectedDayWithBorder = day;
      this.Invalidate();
    }
    /// <summary>
    /// Ajusta a cor de fundo e a cor da fonte do dia especificado no controle calendário
    /// </summary>
    public void ItColorDay(int day, Color backcolor, Color forecolor)
    {
      // The colour is stored only if the day is in the month shown; otherwise the call does
      // nothing.
      if (this.matrixDays[1][0] <= 0)
      {
        CleanMatrixDays();
        InitializeMatrixDays();
      }
      for (int i = 0; i < 6; i++)
      {
        for (int j = 0; j < 7; j++)
        {
          if (this.matrixDays[i][j] == day)
          {
            this.colors[day - 1][0] = backcolor;
            this.colors[day - 1][1] = forecolor;
            // Only the last day given is redrawn on top in RefreshCalendar; earlier ones still
            // show through colors.
            this.dayPaint = day;
            this.Invalidate();
            return;
          }
        }
      }
    }
    #endregion Public methods

    #region Override methods
    /// <summary>
    /// Redesenha o controle ao perder o foco
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      this.Invalidate();
    }
    /// <summary>
    /// Redesenha o controle ao receber o foco
    /// </summary>
    /// <param name="e">EventArgs</param>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      this.Invalidate();
    }
    /// <summary>
    /// Pinta o controle calendar de acordo com os parametros de definição da cor que a pessoa passou
    /// </summary>
    /// <param name="e">PaintEventArgs</param>
    protected override void  OnPaint(PaintEventArgs e)
    {
      this.RefreshCalendar(e.Graphics);
      // The selection outline is drawn only while the control has focus, unless IgnoreFocus is
      // set.
      if (this.Focused || (ignoreFocus))
      {
        // The outline is skipped while selectedDay is empty, as after RestoreColors or before the
        // first selection.
        if ((selectedDate.Day > 0) && (this.selectedDay != Rectangle.Empty))
          using (System.Drawing.Pen re = new System.Drawing.Pen(System.Drawing.Color.Salmon, 1))
            e.Graphics.DrawRectangle(re, this.selectedDay);
      }
    }
    #endregion Override methods
    /// <summary>
    /// Atualiza a área de desenho da janela do controle calendar
    /// </summary>
    /// <param name="grphControl">Graphics</param>
    private void RefreshCalendar(Graphics grphControl)
    {
      this.DrawBounds(grphControl);
      // Buttons are repositioned on each paint, so the right button follows the width set in
      // DrawBounds rather than the one from CreateButtons.
      this.btnLeft.Bounds = new Rectangle(2, 5, this.buttonWidth, this.buttonHeight);
      this.btnRight.Bounds = new Rectangle(this.Width - (buttonWidth + 2), 5, buttonWidth, buttonHeight);
      this.WriteWeekDays(grphControl);
      this.WriteMonthDays(grphControl);
      if (this.titleHeight > 0)
        this.WriteTitleText(grphControl);
      // WriteMonthDays has already drawn all days; this pass only redraws the outlined day and the
      // last day passed to ItColorDay on top.
      if ((this.selectedDayWithBorder > 0) || (this.dayPaint > 0))
      {
        int ycell = this.titleHeight + 16;
        for (int i = 0; i < 6; i++)
        {
          for (int j = 0; j < 7; j++)
          {
            if ((this.selectedDayWithBorder > 0) && (this.matrixDays[i][j] == this.selectedDayWithBorder))
            {
              using (SolidBrush sb = new SolidBrush(this.dayBorderColor))
                using (Pen p = new Pen(sb, 1))
                  grphControl.DrawRectangle(p, j * this.letterSize.Width, i * this.letterSize.Height + ycell - 1, this.letterSize.Width - 1, this.letterSize.Height - 1);
              // With no painted day to look for, the search ends at the outlined day.
              if (this.dayPaint <= 0)
              {
                i = 6;
                break;
              }
            }
            if ((this.dayPaint > 0) && (this.matrixDays[i][j] == this.dayPaint))
            {
              using (SolidBrush sb = new SolidBrush(colors[this.dayPaint - 1][0]))
                grphControl.FillRectangle(sb, j * this.letterSize.Width + 1, i * this.letterSize.Height + ycell, this.letterSize.Width - 2, this.letterSize.Height - 2);
              using (StringFormat stringFormat = new StringFormat())
              {
                stringFormat.Alignment = StringAlignment.Center;
                string strDay = this.dayPaint.ToString();
                using (System.Drawing.SolidBrush sb = new SolidBrush(this.colors[this.dayPaint - 1][1]))
                  grphControl.DrawString(strDay, this.Font, sb, new Rectangle(j * this.letterSize.Width, (i + 1) * this.letterSize.Height + this.titleHeight, this.letterSize.Width, this.letterSize.Height), stringFormat);
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Desenha o bloco de titulo do controle calendar
    /// </summary>
    /// <param name="grphControl">Graphics</param>
    private void WriteTitleText(Graphics grphControl)
    {
      using (StringFormat sf = new StringFormat())
      {
        sf.Alignment = StringAlignment.Center;
        using (Font font = new Font(this.Font.FontFamily, 7f, FontStyle.Bold))
        {
          CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(System.Convert.ToString(culture));
          string dateFormat = (this.weekDayLength == 2) ? "MMM yyyy" : "MMMM yyyy";
          string monthTitle = new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1).ToString(dateFormat, ci);
          System.Drawing.SolidBrush brforecolor = new System.Drawing.SolidBrush(this.titleforecolor);
          try
          {
            // The month text is centred in the space between the two buttons.
            grphControl.DrawString(monthTitle, font, brforecolor, new Rectangle(this.btnLeft.Location.X + this.btnLeft.Width + 1, 7
              , this.btnRight.Location.X - 1 - (this.btnLeft.Location.X + this.btnLeft.Width + 1), 16), sf);
          }
          finally
          {
            if (brforecolor != null)
              brforecolor.Dispose();
          }
        }
      }
    }

    private void InitializeMatrixDays()
    {
      System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(this.culture);
      int daysInMonth = DateTime.DaysInMonth(this.selectedDate.Year, this.selectedDate.Month);
      // WeekDay maps Monday to 1 and Sunday to 7, so columns run Monday to Sunday. For a month
      // starting on a Wednesday, firstWeekDay is 3, days 1 to 5 fill columns 2 to 6 of row 0, and row 1
      // starts with day 6.
      int firstWeekDay = WeekDay(ci.Calendar.GetDayOfWeek(new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1)));
      int firstMonthDay = firstWeekDay - 1;
      int dayNum = 1;
      // Six rows are enough for any month, since a 31-day month starting on Sunday needs exactly
      // six in a Monday-first grid.
      for (int i = 1; i < 7; i++)
      {
        if (dayNum <= daysInMonth)
        {
          for (int j = firstMonthDay; j < 7; j++)
          {
            string s_day = dayNum.ToString();
            this.matrixDays[i - 1][j] = System.Convert.ToInt32(s_day);
            dayNum++;

            if (dayNum > daysInMonth)
              break;
          }
          firstMonthDay = 0;
        }
      }
    }

    private void WriteMonthDays(Graphics grphControl)
    {
      using (StringFormat sf = new StringFormat())
      {
        sf.Alignment = StringAlignment.Center;
        // The grid is cleared and rebuilt on every paint, so matrixDays always matches the month
        // last drawn.
        this.CleanMatrixDays();
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(this.culture);
        int daysInMonth = DateTime.DaysInMonth(this.selectedDate.Year, this.selectedDate.Month);
        int firstWeekDay = WeekDay(ci.Calendar.GetDayOfWeek(new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1)));
        int firstMonthDay = firstWeekDay - 1;
        int dayNum = 1;
        // Loop rows run from 1 so that row i is drawn at i * letterSize.Height + titleHeight, one
        // cell below the week-day header, while it is stored in matrixDays[i - 1].
        for (int i = 1; i < 7; i++)
        {
          if (dayNum <= daysInMonth)
          {
            for (int j = firstMonthDay; j < 7; j++)
            {
              string s_day = dayNum.ToString();
              // Every day takes its back and fore colour from colors, so days coloured earlier
              // with ItColorDay stay coloured until RestoreColors or a BackColor/ForeColor change.
              using (System.Drawing.SolidBrush sb = new SolidBrush(colors[dayNum - 1][0]))
                grphControl.FillRectangle(sb, j * this.letterSize.Width - 1 + 2, i * this.letterSize.Height + this.titleHeight - 1 + 1, this.letterSize.Width - 2, this.letterSize.Height - 2);
              bool marked = false;
              if (markDays != null && markDays.Count > 0)
              {
                // Contains compares whole DateTime values, so a MarkDays entry with a time part
                // other than midnight does not match its day.
                DateTime date = new DateTime(this.selectedDate.Year, this.selectedDate.Month, dayNum);
                if (this.markDays.Contains(date))
                {
                  // Marked days are always drawn bold in blue; their fore colour in colors is not
                  // used.
                  using (Font bold = new Font(this.Font, FontStyle.Bold))
                    grphControl.DrawString(s_day, bold, System.Drawing.Brushes.Blue,
                      new Rectangle(j * this.letterSize.Width, i * this.letterSize.Height + this.titleHeight, this.letterSize.Width, this.letterSize.Height), sf);
                  marked = true;
                }
              }
              if (!marked)
              {
                using (System.Drawing.SolidBrush sb = new SolidBrush(colors[dayNum - 1][1]))
                  grphControl.DrawString(s_day, this.Font, sb,
                    new Rectangle(j * this.letterSize.Width, i * this.letterSize.Height + this.titleHeight, this.letterSize.Width, this.letterSize.Height), sf);
              }

              if (this.selectedDayWithBorder == dayNum)
              {
                using (SolidBrush sb = new SolidBrush(dayBorderColor))
                  using (Pen p = new Pen(sb, 2))
                    grphControl.DrawRectangle(p, j * this.letterSize.Width - 1 + 1, i * this.letterSize.Height + this.titleHeight - 1, this.letterSize.Width - 1, this.letterSize.Height - 1);
              }
              this.matrixDays[i - 1][j] = System.Convert.ToInt32(s_day);
              dayNum++;
              if (dayNum > daysInMonth)
                break;
            }
            firstMonthDay = 0;
          }
        }
      }
    }

    /// <summary>
    /// Desenha os dias da semana exibidos abaixo da barra de títulos do controle calendar
    /// </summary>
    /// <param name="grphControl">Graphics</param>
    private void WriteWeekDays(Graphics grphControl)
    {
      using (StringFormat sf = new StringFormat())
      {
        sf.Alignment = StringAlignment.Center;
        for (int i = 1; i < 8; i++)
        {
          CultureInfo ci = CultureInfo.CreateSpecificCulture(this.culture);
          // AbbreviatedDayNames starts at Sunday (index 0), so i % 7 for i = 1..7 yields Monday
          // through Sunday, matching the Monday-first columns.
          string day = ci.DateTimeFormat.AbbreviatedDayNames[i % 7];
          if (day.Length < this.weekDayLength)
            day = day.Substring(0, day.Length).ToLower();
          else
            day = day.Substring(0, this.weekDayLength).ToLower();
          using (System.Drawing.SolidBrush sb = new SolidBrush(this.titlecolor))
            grphControl.DrawString(day, this.Font, sb, new Rectangle((i - 1) * this.letterSize.Width, this.titleHeight + 1, this.letterSize.Width, this.letterSize.Height - 1), sf);
        }

        using (System.Drawing.Pen p = new Pen(System.Drawing.Color.Black))
          grphControl.DrawLine(p, new Point(3, titleHeight + 14), new Point(this.Width - 6, titleHeight + 14));
      }
    }

    /// <summary>
    /// Desenha as bordas do controle calendar
    /// </summary>
    /// <param name="grphControl">Graphics</param>
    private void DrawBounds(Graphics grphControl)
    {
      // The control resizes itself while painting: the width is always seven cells and the height
      // is fixed by whether the title is shown, so sizes set from outside are overwritten.
      if (this.titleHeight > 0)
      {
        this.Width = 7 * this.letterSize.Width;
        this.Height = 135;
        using (SolidBrush sb = new SolidBrush(this.titlecolor))
          grphControl.FillRectangle(sb, 0, 1, this.Width, titleHeight);
      }
      else
      {
        this.Width = 7 * this.letterSize.Width;
        this.Height = 110;
        // Hiding the title also hides the month buttons, since there is no bar to hold them.
        this.ViewButtons = false;
      }
      using (SolidBrush sb = new SolidBrush(this.BackColor))
        grphControl.FillRectangle(sb, 0, titleHeight + 1, this.Width, this.Height - titleHeight);
    }
    private void btnLeft_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      GraphicsPath p = new GraphicsPath();
      Point[] points = new Point[3];
      points[0] = new Point(7, 8);
      points[1] = new Point(11, 4);
      points[2] = new Point(11, 12);
      p.AddPolygon(points);
      using (SolidBrush sb = new SolidBrush(System.Drawing.Color.Black))
        g.FillPath(sb, p);
    }
    private void btnRight_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      GraphicsPath p = new GraphicsPath();
      Point[] points = new Point[3];
      points[0] = new Point(13, 8);
      points[1] = new Point(9, 4);
      points[2] = new Point(9, 12);
      p.AddPolygon(points);
      using (SolidBrush sb = new SolidBrush(System.Drawing.Color.Black))
        g.FillPath(sb, p);
    }
    private void btnLeft_Click(object sender, System.EventArgs e)
    {
      // Per-day colours and outlines belong to a single month, so they are cleared before the
      // month changes.
      this.RestoreColors();
      DateTime oldDate = new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1);
      // For January of year 1 the first of the month equals DateTime.MinValue and the move back is
      // skipped.
      if (oldDate > DateTime.MinValue)
        this.SelectedDate = this.selectedDate.AddMonths(-1);
    }
    private void btnRight_Click(object sender, System.EventArgs e)
    {
      this.RestoreColors();
      DateTime oldDate = new DateTime(this.selectedDate.Year, this.selectedDate.Month, 1);
      if (oldDate < DateTime.MaxValue)
        this.SelectedDate = this.selectedDate.AddMonths(1);
    }
    private void Calendar_MouseUp(object sender, MouseEventArgs e)
    {
      // ClickDayEvent is raised on every mouse-up, also outside the day cells, and then reports
      // the day of the date already selected.
      this.Invalidate();
      if (this.ClickDayEvent != null)
        this.ClickDayEvent(this, this.selectedDate.Day, e.Button);
    }
    private void Calendar_DoubleClick(object sender, EventArgs e)
    {
      if (this.DoubleClickDayEvent != null)
        this.DoubleClickDayEvent(this, System.EventArgs.Empty);
    }

    private void Calendar_MouseDown(object sender, MouseEventArgs e)
    {
      int ycell = this.titleHeight + 16;
      // The divisor 16 is the cell height set in InitializeProperties; changing letterSize.Height
      // needs this changed too.
      int row = ((e.Y - ycell) / 16);
      int col = (e.X / this.letterSize.Width);
      // The check that e.Y - ycell is positive is needed because integer division truncates toward
      // zero: a click 5 px above the grid gives -5 / 16 = 0 and would otherwise hit row 0. With
      // the fixed heights set in DrawBounds (135 or 110), the lowest pixel gives row 5, so row
      // stays inside the six rows.
      if (((e.Y - ycell) > 0) && (row >= 0) && (col >= 0) && (col < 7) && (this.matrixDays[row][col] > 0))
      {
        this.selectedDay.X = col * this.letterSize.Width;
        this.selectedDay.Y = row * this.letterSize.Height + ycell;
        this.selectedDay.Width = this.letterSize.Width - 1;
        this.selectedDay.Height = this.letterSize.Height - 2;
        // The day is taken from the grid of the month shown, so the year and month of the selected
        // date never change here.
        this.SelectedDate = new DateTime(this.selectedDate.Year, this.selectedDate.Month, this.matrixDays[row][col]);
      }
    }

    private void Calendar_BackColorChanged(object sender, EventArgs e)
    {
      // Changing BackColor resets the back colour of every day, dropping colours set by
      // ItColorDay.
      for (int i = 0; i < 31; i++)
        this.colors[i][0] = this.BackColor;
    }

    private void Calendar_ForeColorChanged(object sender, EventArgs e)
    {
      // Changing ForeColor likewise resets every day's fore colour.
      for (int i = 0; i < 31; i++)
        this.colors[i][1] = this.ForeColor;
    }
    /// <summary>
    /// Returns the 1-based column from UtilFormCalendar, Monday being 1 and Sunday 7; columns are
    /// 0-based, so callers subtract 1.
    /// </summary>
    private int WeekDay(DayOfWeek dayofweek)
    {
      int col = 0;
      switch (dayofweek)
      {
        case DayOfWeek.Monday: col = UtilFormCalendar.Monday; break;
        case DayOfWeek.Tuesday: col = UtilFormCalendar.Tuesday; break;
        case DayOfWeek.Wednesday: col = UtilFormCalendar.Wednesday; break;
        case DayOfWeek.Thursday: col = UtilFormCalendar.Thursday; break;
        case DayOfWeek.Friday: col = UtilFormCalendar.Friday; break;
        case DayOfWeek.Saturday: col = UtilFormCalendar.Saturday; break;
        case DayOfWeek.Sunday: col = UtilFormCalendar.Sunday; break;
      }
      return col;
    }
    private int GetLetterWidth(int numLetters)
    {
      int widthLetters = 0;
      // Only 1 to 3 letters are measured; any other count returns a width of 1.
      if ((numLetters > 0) && (numLetters < 4))
      {
        // This creates a Graphics for the control's handle during construction, using the font
        // current at that time.
        using (Graphics gr = this.CreateGraphics())
        {
          for (int i = 0; i < 7; i++)
          {
            CultureInfo ci = CultureInfo.CreateSpecificCulture(this.culture);
            string day = ci.DateTimeFormat.AbbreviatedDayNames[i];
            string dayAbbrev;
            if (day.Length < numLetters)
              dayAbbrev = day.Substring(0, day.Length).ToLower();
            else
              dayAbbrev = day.Substring(0, numLetters).ToLower();
            SizeF measure = gr.MeasureString(dayAbbrev, this.Font);
            // The widest of the seven abbreviated names sets the cell width, rounded to the
            // nearest whole pixel, plus 1 on return.
            widthLetters = widthLetters < measure.Width ? Convert.ToInt32(measure.Width) : widthLetters;
          }
        }
      }
      return widthLetters + 1;
    }

    private void CleanMatrixDays()
    {
      for (int i = 0; i < 6; i++)
        for (int j = 0; j < 7; j++)
          this.matrixDays[i][j] = 0;
    }
  }
  #region UtilFormCalendar
  /// <summary>
  /// Define a coluna de cada dia da semana no calendário
  /// </summary>
  public class UtilFormCalendar
  {
    /// <summary>
    /// Segunda Feira
    /// </summary>
    public const int Monday  = 1;
    /// <summary>
    /// Terça Feira
    /// </summary>
    public const int Tuesday = 2;
    /// <summary>
    /// Quarta Feira
    /// </summary>
    public const int Wednesday = 3;
    /// <summary>
    /// Quinta Feira
    /// </summary>
    public const int Thursday = 4;
    /// <summary>
    /// Sexta Feira
    /// </summary>
    public const int Friday = 5;
    /// <summary>
    /// Sábado
    /// </summary>
    public const int Saturday = 6;
    /// <summary>
    /// Domingo
    /// </summary>
    public const int Sunday = 7;

  }
  #endregion "UtilFormCalendar"
}
