// Stand-in for the Guifreaks.NavigationBar library, which no registry serves: a panel with a button per band that
// shows the active band's ClientArea; choosing another band raises ActiveBandChanging first, then switches.
// Only the members that CALVIFEN's designer code and handlers use are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guifreaks.NavigationBar;

public enum NaviLayoutStyle { Office2007Silver }

public class NaviBandEventArgs : EventArgs
{
	public NaviBandEventArgs(NaviBand newActiveBand) => NewActiveBand = newActiveBand;

	public NaviBand NewActiveBand { get; }
}

public delegate void NaviBandEventHandler(object sender, NaviBandEventArgs e);

public class NaviBand : Panel
{
	public NaviBand(IContainer container)
	{
		container.Add(this);
		ClientArea.Dock = DockStyle.Fill;
		Controls.Add(ClientArea);
	}

	public Panel ClientArea { get; } = new Panel();
	public Image LargeImage { get; set; }
	public Image SmallImage { get; set; }
	public NaviLayoutStyle LayoutStyle { get; set; }
}

public class NaviBar : Panel, ISupportInitialize
{
	private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.TopDown };
	private NaviBand activeBand;

	public NaviBar(IContainer container)
	{
		container.Add(this);
		Controls.Add(buttons);
	}

	public event NaviBandEventHandler ActiveBandChanging;

	public int ButtonHeight { get; set; }
	public int HeaderHeight { get; set; }
	public NaviLayoutStyle LayoutStyle { get; set; }
	public int MinimizedButtonWidth { get; set; }
	public int MinimizedPanelHeight { get; set; }
	public bool ShowCollapseButton { get; set; }

	public NaviBand ActiveBand
	{
		get => activeBand;
		set
		{
			ActiveBandChanging?.Invoke(this, new NaviBandEventArgs(value));
			activeBand = value;
			foreach (Control control in Controls)
				if (control is NaviBand band)
					band.Visible = band == value;
		}
	}

	protected override void OnControlAdded(ControlEventArgs e)
	{
		base.OnControlAdded(e);
		if (e.Control is NaviBand band)
		{
			Button button = new Button { Width = 240, Height = ButtonHeight > 0 ? ButtonHeight : 35 };
			band.TextChanged += (sender, args) => button.Text = band.Text;
			button.Click += (sender, args) => ActiveBand = band;
			buttons.Controls.Add(button);
			band.Dock = DockStyle.Fill;
			band.Visible = band == activeBand;
			buttons.SendToBack();
		}
	}

	void ISupportInitialize.BeginInit() { }

	void ISupportInitialize.EndInit() { }
}
