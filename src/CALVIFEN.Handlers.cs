/*
 * Runs the main window of a mail-store viewer. Opening a file reads it into a StoreFolder tree,
 * which AddFolders mirrors into the Folders tree and, by well-known folder name, into the band
 * trees, with each node tagged with its StoreFolder. Selecting a node lists its messages as
 * MailItem rows, and selecting a row fills the preview and the attachment list. Checked nodes
 * across the seven trees are gathered once per folder and fed through CopyFolders, either into a
 * new store file or to an IMAP account. The loaded root sits in store, which CheckedFolders needs
 * first, while loading and copying share the progress bar and status label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Guifreaks.NavigationBar;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using Microsoft.VisualBasic;
using MimeKit;
using PstStore;
using vsoftware_comman_api;

namespace CALVIFEN;

public partial class CALVIFEN
{
	private IContainer components;
	private MenuStrip menuStrip1;
	private ToolStripMenuItem MainMenuFile;
	private ToolStripMenuItem MainMenuOpen;
	private ToolStripMenuItem MainExportMailbox;
	private ToolStripMenuItem MainExit;
	private ToolStripMenuItem MainHelp;
	private ToolStripMenuItem MainAboutUs;
	private ToolStrip toolStrip1;
	private ToolStripButton toolStripOpen;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripButton toolStripConvert;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripButton toolStripOffice365;
	private ToolStripSeparator toolStripSeparator5;
	private ToolStripButton toolStripGmail;
	private ToolStripSeparator toolStripSeparator6;
	private ToolStripButton toolStripButtonBuyNow;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripButton toolStripButtonActivateNow;
	private ToolStripSeparator toolStripSeparator4;
	private ToolStripButton toolStripExit;
	private StatusStrip statusStrip1;
	private ToolStripProgressBar progressBar1;
	private ToolStripStatusLabel toolStripStatusL1;
	private SplitContainer splitContainer1;
	private NaviBar naviBar1;
	private NaviBand naviBandMail;
	private TreeView treeViewMails;
	private ImageList imageList1;
	private NaviBand naviBandJournal;
	private TreeView treeViewJournal;
	private NaviBand naviBandCalendar;
	private TreeView treeViewCalendar;
	private NaviBand naviBandFolder;
	private TreeView treeViewFolder;
	private NaviBand naviBandTask;
	private TreeView treeViewTask;
	private NaviBand naviBandContact;
	private TreeView treeViewContact;
	private NaviBand naviBandNotes;
	private TreeView treeViewNotes;
	private SplitContainer splitContainer2;
	private FastObjectListView fastObjectListView1;
	private OLVColumn olvColumn1;
	private OLVColumn Att1;
	private OLVColumn olvColumnMessageType;
	private OLVColumn olvColumnFrom;
	private OLVColumn olvColumnSubject;
	private OLVColumn olvColumnDate;
	private ImageList imageList2;
	private TabControl tabControl1;
	private TabPage tabPageMailPreview;
	private WebBrowser webBrowser1;
	private TabPage tabPageMailAttachment;
	private ListView listView1;
	private Panel panel5;
	private TextBox textBoxszDate;
	private TextBox textBoxszCc;
	private TextBox textBoxszTo;
	private TextBox textBoxszSubject;
	private TextBox textBoxszFrom;
	private Label MailDate;
	private Label MailCc;
	private Label MailTo;
	private Label MailSubject;
	private Label MailFrom;

	private Product pd;
	private LicenseLib _licenseLib;
	private StoreFolder store;

	public CALVIFEN()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Builds a new array on each read; its order, with Mails first and Folders last, decides which
	/// tree's checked node CheckedFolders meets first.
	/// </summary>
	private TreeView[] Trees => new TreeView[7] { treeViewMails, treeViewCalendar, treeViewContact, treeViewJournal, treeViewNotes, treeViewTask, treeViewFolder };

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Unregistered copies show the trial dialog first; its Close button quits the program.
	/// </summary>
	private void CALVIFEN_Load(object sender, EventArgs e)
	{
		pd = new Product { pd_buyurl = "http://www.mailtools.example/buy-now" };
		_licenseLib = new LicenseLib();
		// While the licence library reports the copy as unregistered, the dialog opens modally
		// over this window, so loading waits until it closes; it gets the UI culture's two-letter
		// code, e.g. "nl" for nl-NL.
		if (!_licenseLib.software_status)
		{
			using EvaluationsDlg evaluationsDlg = new EvaluationsDlg { pd = pd, _licenseLib = _licenseLib, _language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName };
			evaluationsDlg.ShowDialog(this);
		}
	}

	private void CALVIFEN_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Only a close the user starts asks first; shutdown, Application.Exit and other reasons
		// close without the question, and answering No cancels the close.
		if (e.CloseReason == CloseReason.UserClosing && MessageBox.Show("Do you want to quit?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
		{
			e.Cancel = true;
		}
	}

	private void exitToolStripMenuItem_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void toolStripExit_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void MainHelp_Click(object sender, EventArgs e)
	{
		Process.Start("http://www.mailtools.example");
	}

	private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
	{
		MessageBox.Show(Text + "\nVersion " + Application.ProductVersion, "About");
	}

	private void toolStripButtonBuyNow_Click(object sender, EventArgs e)
	{
		// An empty buy address opens nothing.
		if (pd.pd_buyurl != "")
		{
			Process.Start(pd.pd_buyurl);
		}
	}

	private void toolStripButtonActivateNow_Click(object sender, EventArgs e)
	{
		_licenseLib.RegisterSoftware();
	}

	/// <summary>
	/// The item list and the preview belong to the band that is left.
	/// </summary>
	private void naviBar1_ActiveBandChanging(object sender, NaviBandEventArgs e)
	{
		fastObjectListView1.SetObjects(null);
		ClearPreview();
	}

	private void naviBandContact_Click(object sender, EventArgs e)
	{
	}

	private void ClearPreview()
	{
		textBoxszFrom.Text = textBoxszTo.Text = textBoxszCc.Text = textBoxszSubject.Text = textBoxszDate.Text = "";
		webBrowser1.DocumentText = "";
		listView1.Items.Clear();
	}

	private void toolStripOpen_Click(object sender, EventArgs e)
	{
		using OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "Outlook data files (*.ost;*.pst)|*.ost;*.pst|All files (*.*)|*.*" };
		// Cancelling leaves the loaded store and the trees untouched.
		if (openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			LoadStore(openFileDialog.FileName);
		}
	}

	private void openToolStripMenuItem_Click(object sender, EventArgs e)
	{
		toolStripOpen_Click(sender, e);
	}

	private void LoadStore(string fileName)
	{
		StoreFolder root;
		// The file is read before anything is cleared, so a file that fails to open leaves the
		// current store, trees and list as they were.
		try
		{
			root = StoreFolder.Open(fileName);
		}
		catch (Exception ex)
		{
			MessageBox.Show(fileName + " is not an Outlook data file: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		store = root;
		fastObjectListView1.SetObjects(null);
		ClearPreview();
		// The chained assignment sets Maximum to 0 first, then Value; AddFolders raises Maximum as
		// it finds folders and steps once per folder.
		progressBar1.Value = progressBar1.Maximum = 0;
		progressBar1.Step = 1;
		// All seven trees are emptied although only two collections are passed on, because
		// AddFolders also adds to the band trees through BandTree.
		foreach (TreeView tree in Trees)
		{
			tree.Nodes.Clear();
		}
		toolStripStatusL1.Text = "Loading " + fileName;
		// The nameless root gets no node of its own; its subfolders become the top nodes of
		// Folders and, unless well known, of Mails.
		AddFolders(root, treeViewFolder.Nodes, treeViewMails.Nodes);
		toolStripStatusL1.Text = fileName;
	}

	/// <summary>
	/// Folders shows the whole hierarchy; a folder with a well-known name goes with its subfolders into its band's
	/// tree, any other into the tree of its parent's band, Mails at the top.
	/// </summary>
	private void AddFolders(StoreFolder parent, TreeNodeCollection folderNodes, TreeNodeCollection bandNodes)
	{
		// Maximum grows by this level's count before any of its steps, so Value stays in range;
		// e.g. seven top folders and one subfolder under Inbox end at 8.
		progressBar1.Maximum += parent.SubFolders.Count;
		foreach (StoreFolder folder in parent.SubFolders)
		{
			TreeNode node = folderNodes.Add(folder.Name);
			node.Tag = folder;
			// With Inbox/Projects and Inbox/Notes, Inbox goes into Mails with Projects under it,
			// while Notes starts a new top node in the Notes tree; Calendar's subfolders follow it
			// into the Calendar tree. Both nodes hold the same StoreFolder, which lets
			// CheckedFolders drop duplicates.
			TreeNode bandNode = (BandTree(folder.Name)?.Nodes ?? bandNodes).Add(folder.Name);
			bandNode.Tag = folder;
			progressBar1.PerformStep();
			AddFolders(folder, node.Nodes, bandNode.Nodes);
		}
	}

	/// <summary>
	/// Matching is exact and case-sensitive; null keeps a folder in its parent's band.
	/// </summary>
	private TreeView BandTree(string folderName) => folderName switch
	{
		"Calendar" => treeViewCalendar,
		"Contacts" => treeViewContact,
		"Journal" => treeViewJournal,
		"Notes" => treeViewNotes,
		"Tasks" => treeViewTask,
		_ => null,
	};

	private void ShowFolder(TreeNode node)
	{
		ClearPreview();
		StoreFolder folder = (StoreFolder)node.Tag;
		// Every node made by AddFolders carries its StoreFolder in Tag; each message is wrapped so
		// the list columns and the preview can read its fields.
		fastObjectListView1.SetObjects(folder.Messages.Select(message => new MailItem(message)).ToList());
		toolStripStatusL1.Text = folder.Path + ": " + folder.Messages.Count + " items";
	}

	private void treeViewMails_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewJournal_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewCalendar_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewFolder_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewTask_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewContact_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	private void treeViewNotes_AfterSelect(object sender, TreeViewEventArgs e) => ShowFolder(e.Node);

	/// <summary>
	/// Each subfolder takes its parent's check; setting it raises AfterCheck again, so the whole subtree follows.
	/// </summary>
	private static void CheckSubfolders(TreeNode node)
	{
		// A check here does not reach the node of the same folder in another tree.
		foreach (TreeNode child in node.Nodes)
		{
			child.Checked = node.Checked;
		}
	}

	private void treeViewMails_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewJournal_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewCalendar_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewFolder_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewTask_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewContact_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void treeViewNotes_AfterCheck(object sender, TreeViewEventArgs e) => CheckSubfolders(e.Node);

	private void fastObjectListView1_SelectedIndexChanged(object sender, EventArgs e)
	{
		// When SelectedObject gives no MailItem, the last preview stays as it is.
		if (fastObjectListView1.SelectedObject is not MailItem item)
		{
			return;
		}
		textBoxszFrom.Text = item.szFrom;
		textBoxszTo.Text = item.szTo;
		textBoxszCc.Text = item.szCc;
		textBoxszSubject.Text = item.szSubject;
		textBoxszDate.Text = item.szDate;
		// The HTML body is preferred, then plain text; a message with neither shows an empty page.
		webBrowser1.DocumentText = item.Message.HtmlBody ?? item.Message.TextBody ?? "";
		listView1.Items.Clear();
		// Only MimePart attachments are listed, so attached messages are left out; each item keeps
		// its part in Tag for saving.
		foreach (MimePart attachment in item.Message.Attachments.OfType<MimePart>())
		{
			listView1.Items.Add(new ListViewItem(attachment.FileName) { Tag = attachment });
		}
	}

	private void listView1_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Deselecting raises this event too, with nothing selected.
		if (listView1.SelectedItems.Count == 0)
		{
			return;
		}
		// Selecting an attachment opens the save dialog at once; with several selected only the
		// first is saved.
		MimePart attachment = (MimePart)listView1.SelectedItems[0].Tag;
		using SaveFileDialog saveFileDialog = new SaveFileDialog { FileName = attachment.FileName };
		if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			using FileStream stream = File.Create(saveFileDialog.FileName);
			// DecodeTo undoes the transfer encoding, such as base64, so the file holds the
			// attachment's own bytes.
			attachment.Content.DecodeTo(stream);
		}
	}

	/// <summary>
	/// The folders checked in any tree, each once; null, after a message, when there is nothing to take.
	/// </summary>
	private List<StoreFolder> CheckedFolders()
	{
		if (store == null)
		{
			MessageBox.Show("Please add an OST file first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return null;
		}
		// Distinct compares the StoreFolder objects, so a folder checked in both its band tree and
		// Folders is taken once, at its first place in Trees order. A checked folder adds only its
		// own messages; its subfolders come in as their own checked nodes.
		List<StoreFolder> folders = Trees.SelectMany(tree => CheckedNodes(tree.Nodes)).Select(node => (StoreFolder)node.Tag).Distinct().ToList();
		if (folders.Count == 0)
		{
			MessageBox.Show("Please check the folders to convert or upload.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return null;
		}
		return folders;
	}

	private static IEnumerable<TreeNode> CheckedNodes(TreeNodeCollection nodes)
	{
		// Depth-first, parent before children; unchecked nodes are still searched, so a checked
		// subfolder under an unchecked parent is found.
		foreach (TreeNode node in nodes)
		{
			if (node.Checked)
			{
				yield return node;
			}
			foreach (TreeNode child in CheckedNodes(node.Nodes))
			{
				yield return child;
			}
		}
	}

	/// <summary>
	/// Hands each item of the folders to the writer that openFolder gives for its folder, stepping the progress bar;
	/// returns the number of items.
	/// </summary>
	private int CopyFolders(List<StoreFolder> folders, string doing, Func<StoreFolder, Action<MimeMessage>> openFolder)
	{
		progressBar1.Value = 0;
		// Maximum is the total message count, so the bar ends full and the returned value is that
		// total; e.g. Calendar with 1 item and Inbox/Projects with 1 gives 2.
		progressBar1.Maximum = folders.Sum(folder => folder.Messages.Count);
		progressBar1.Step = 1;
		foreach (StoreFolder folder in folders)
		{
			toolStripStatusL1.Text = doing + folder.Path;
			// The copy runs on the UI thread, so the label is repainted by hand for each folder.
			statusStrip1.Refresh();
			// openFolder runs once per folder, before its messages and even when it has none, so
			// empty folders are still made at the target.
			Action<MimeMessage> write = openFolder(folder);
			foreach (MimeMessage message in folder.Messages)
			{
				write(message);
				progressBar1.PerformStep();
			}
		}
		return progressBar1.Maximum;
	}

	private void toolStripConvert_Click(object sender, EventArgs e)
	{
		// Folders are gathered before asking for a file name, so without a store or a check no
		// dialog opens.
		List<StoreFolder> folders = CheckedFolders();
		if (folders == null)
		{
			return;
		}
		using SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "PST files (*.pst)|*.pst", DefaultExt = "pst" };
		if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			ExportFolders(folders, saveFileDialog.FileName);
		}
	}

	private void exportMailboxToolStripMenuItem_Click(object sender, EventArgs e)
	{
		toolStripConvert_Click(sender, e);
	}

	private void ExportFolders(List<StoreFolder> folders, string fileName)
	{
		int count;
		// The writer is disposed before the report, so the file is complete when its name is
		// shown.
		using (StoreWriter writer = new StoreWriter(fileName))
		{
			count = CopyFolders(folders, "Writing ", folder =>
			{
				// Folders keep their full path, e.g. Inbox/Projects, so the hierarchy carries over
				// into the new file.
				writer.AddFolder(folder.Path);
				return message => writer.AddMessage(folder.Path, message);
			});
		}
		toolStripStatusL1.Text = fileName;
		MessageBox.Show(count + " items converted to " + fileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	private void toolStripGmail_Click(object sender, EventArgs e)
	{
		UploadChecked("Gmail");
	}

	private void toolStripOffice365_Click(object sender, EventArgs e)
	{
		UploadChecked("Office365");
	}

	/// <summary>
	/// The server's host and port are the settings named after it in App.config.
	/// </summary>
	private void UploadChecked(string server)
	{
		List<StoreFolder> folders = CheckedFolders();
		if (folders == null)
		{
			return;
		}
		// InputBox gives an empty string on Cancel, so cancelling or leaving a box blank uploads
		// nothing, and an empty address skips the password box.
		string account = Interaction.InputBox("E-mail address:", server);
		string password = account == "" ? "" : Interaction.InputBox("Password of " + account + ":", server);
		if (password != "")
		{
			// For Gmail the keys are GmailImapHost and GmailImapPort.
			UploadFolders(folders, ConfigurationManager.AppSettings[server + "ImapHost"], int.Parse(ConfigurationManager.AppSettings[server + "ImapPort"]), account, password);
		}
	}

	private void UploadFolders(List<StoreFolder> folders, string host, int port, string account, string password)
	{
		// Every failure, from connecting to appending, ends in one message; folders and items sent
		// before it stay on the server, and the client is disposed either way.
		try
		{
			using ImapClient client = new ImapClient();
			// With SecureSocketOptions.Auto, MailKit uses SSL on port 993 and STARTTLS elsewhere
			// when the server offers it.
			client.Connect(host, port, SecureSocketOptions.Auto);
			client.Authenticate(account, password);
			// Uploaded paths are made under the first personal namespace.
			IMailFolder root = client.GetFolder(client.PersonalNamespaces[0]);
			int count = CopyFolders(folders, "Uploading ", folder =>
			{
				IMailFolder target = ImapFolder(root, folder.Path);
				return message => target.Append(message);
			});
			client.Disconnect(true);
			toolStripStatusL1.Text = account;
			MessageBox.Show(count + " items uploaded to " + account, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		catch (Exception ex)
		{
			MessageBox.Show("Upload to " + host + " failed: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// The folder of that path under root, made where it is missing.
	/// </summary>
	private static IMailFolder ImapFolder(IMailFolder root, string path)
	{
		IMailFolder folder = root;
		// Walks one path segment at a time, creating a missing level as a folder that holds
		// messages; e.g. Inbox/Projects opens or makes Inbox, then Projects within it.
		foreach (string name in path.Split('/'))
		{
			try
			{
				folder = folder.GetSubfolder(name);
			}
			catch (FolderNotFoundException)
			{
				folder = folder.Create(name, true);
			}
		}
		return folder;
	}
}
