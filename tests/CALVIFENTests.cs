using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Guifreaks.NavigationBar;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using PstStore;
using vsoftware_comman_api;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALVIFEN.Tests;

public class CALVIFENTests : IDisposable
{
	/// <summary>
	/// xUnit makes one instance per test, so each test has its own folder under the temp path and
	/// its own window.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
	private readonly CALVIFEN form = new CALVIFEN();

	public CALVIFENTests() => Directory.CreateDirectory(folder);

	/// <summary>
	/// Runs after every test and deletes the folder together with every file the test wrote.
	/// </summary>
	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(folder, true);
	}

	private T Field<T>(string name) => (T)typeof(CALVIFEN).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

	/// <summary>
	/// Returns the private method's result; an exception thrown inside comes back wrapped in
	/// TargetInvocationException.
	/// </summary>
	private object Call(string name, params object[] args) => typeof(CALVIFEN).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

	/// <summary>Runs the action, closing each modal window that it opens; returns their captions.</summary>
	private static List<string> Answering(Action action)
	{
		List<string> captions = new List<string>();
		using System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		// A WinForms timer ticks on the UI thread, so its ticks arrive while the action waits
		// inside a modal window's message loop.
		timer.Tick += (sender, e) =>
		{
			// ToList copies the modal forms first, because closing them changes
			// Application.OpenForms during the loop.
			foreach (Form modal in Application.OpenForms.Cast<Form>().Where(open => open.Modal).ToList())
			{
				captions.Add(modal.Text);
				modal.Close();
			}
		};
		timer.Start();
		action();
		timer.Stop();
		return captions;
	}

	/// <summary>
	/// Every message is from Ann to Bob with the text body "Body of " plus its subject; cc and a
	/// three-byte attachment are added only when given.
	/// </summary>
	private static MimeMessage Message(string subject, string cc = null, string attachment = null)
	{
		BodyBuilder body = new BodyBuilder { TextBody = "Body of " + subject };
		if (attachment != null)
			body.Attachments.Add(attachment, new byte[] { 1, 2, 3 });
		MimeMessage message = new MimeMessage { Subject = subject, Body = body.ToMessageBody() };
		message.From.Add(new MailboxAddress("Ann", "ann@example.com"));
		message.To.Add(new MailboxAddress("Bob", "bob@example.com"));
		if (cc != null)
			message.Cc.Add(MailboxAddress.Parse(cc));
		return message;
	}

	/// <summary>A store with a folder of each kind, loaded as Add File loads it into the started window.</summary>
	private string LoadStore()
	{
		// The store holds two items in Inbox, one in Inbox/Projects, an empty Sent Items and one
		// item in each of the five well-known folders.
		string fileName = Path.Combine(folder, "mailbox.ost");
		using (StoreWriter writer = new StoreWriter(fileName))
		{
			writer.AddMessage("Inbox", Message("Hello", "carl@example.com", "report.pdf"));
			writer.AddMessage("Inbox", Message("Second"));
			writer.AddMessage("Inbox/Projects", Message("Plan", attachment: "plan.txt"));
			writer.AddFolder("Sent Items");
			foreach (string name in new[] { "Calendar", "Contacts", "Journal", "Notes", "Tasks" })
				writer.AddMessage(name, Message(name + " item"));
		}
		// Showing the form runs Load, whose trial dialog Answering closes; the store is then
		// loaded without the file dialog.
		Answering(form.Show);
		Call("LoadStore", fileName);
		return fileName;
	}

	private static string[] Names(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();

	/// <summary>
	/// Follows the path by node text from the tree's top; Single throws when a level is missing or
	/// doubled.
	/// </summary>
	private static TreeNode Node(TreeView tree, string path) => path.Split('/').Aggregate((TreeNode)null, (node, name) => (node?.Nodes ?? tree.Nodes).Cast<TreeNode>().Single(child => child.Text == name));

	[Theory]
	[InlineData("nl-NL", "Evaluaties versie")]
	[InlineData("de-DE", "Evaluations Version")]
	public void StartShowsTheTrialDialogInTheUsersLanguage(string culture, string caption)
	{
		// The culture is set before Show, so Load passes its language to the dialog.
		Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
		Assert.Equal(new[] { caption }, Answering(form.Show));
	}

	[Fact]
	public void ActivateNowWithTheRefusingLicenceLeavesTheDialogOpen()
	{
		using EvaluationsDlg dialog = new EvaluationsDlg { pd = new Product(), _licenseLib = new LicenseLib(), _language = "en" };
		// Shown modeless, so the click runs and returns within the test.
		dialog.Show();
		((Button)dialog.Controls.Find("EvaActivate", true)[0]).PerformClick();
		Assert.True(dialog.Visible);
	}

	[Fact]
	public void SwitchingBandEmptiesTheItemListAndShowsTheBandsTree()
	{
		LoadStore();
		// Setting SelectedNode raises AfterSelect, which fills the list with Inbox's two items.
		Field<TreeView>("treeViewMails").SelectedNode = Node(Field<TreeView>("treeViewMails"), "Inbox");
		FastObjectListView list = Field<FastObjectListView>("fastObjectListView1");
		list.SelectedIndices.Add(0);
		// The band buttons sit in a panel inside the bar, so they are sought one level down.
		Button calendar = Field<NaviBar>("naviBar1").Controls.Cast<Control>().SelectMany(child => child.Controls.OfType<Button>()).Single(button => button.Text == "Calendar");
		calendar.PerformClick();
		Assert.Equal(0, list.VirtualListSize);
		Assert.Equal("", Field<TextBox>("textBoxszSubject").Text);
		Assert.True(Field<TreeView>("treeViewCalendar").Visible);
		Assert.False(Field<TreeView>("treeViewMails").Visible);
	}

	[Fact]
	public void LoadingAStoreFillsEachBandsTree()
	{
		LoadStore();
		// Top folders keep their order from the store file; Folders holds all seven, while Mails
		// holds only the two without a well-known name.
		Assert.Equal(new[] { "Inbox", "Sent Items", "Calendar", "Contacts", "Journal", "Notes", "Tasks" }, Names(Field<TreeView>("treeViewFolder").Nodes));
		Assert.Equal(new[] { "Projects" }, Names(Node(Field<TreeView>("treeViewFolder"), "Inbox").Nodes));
		Assert.Equal(new[] { "Inbox", "Sent Items" }, Names(Field<TreeView>("treeViewMails").Nodes));
		Assert.Equal(new[] { "Projects" }, Names(Node(Field<TreeView>("treeViewMails"), "Inbox").Nodes));
		Assert.Equal(new[] { "Calendar" }, Names(Field<TreeView>("treeViewCalendar").Nodes));
		Assert.Equal(new[] { "Contacts" }, Names(Field<TreeView>("treeViewContact").Nodes));
		Assert.Equal(new[] { "Journal" }, Names(Field<TreeView>("treeViewJournal").Nodes));
		Assert.Equal(new[] { "Notes" }, Names(Field<TreeView>("treeViewNotes").Nodes));
		Assert.Equal(new[] { "Tasks" }, Names(Field<TreeView>("treeViewTask").Nodes));
	}

	[Fact]
	public void SelectingAFolderListsItsItemsAndSelectingAnItemPreviewsIt()
	{
		LoadStore();
		Field<TreeView>("treeViewMails").SelectedNode = Node(Field<TreeView>("treeViewMails"), "Inbox");
		FastObjectListView list = Field<FastObjectListView>("fastObjectListView1");
		Assert.Equal(2, list.VirtualListSize);
		// Row 1 is Second because rows follow the order in which the messages were stored.
		Assert.Equal(new[] { "", "", "", "\"Ann\" <ann@example.com>", "Second" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(cell => cell.Text));
		list.SelectedIndices.Add(0);
		Assert.Equal("\"Ann\" <ann@example.com>", Field<TextBox>("textBoxszFrom").Text);
		Assert.Equal("\"Bob\" <bob@example.com>", Field<TextBox>("textBoxszTo").Text);
		// The Cc address was parsed without a name, so it prints bare.
		Assert.Equal("carl@example.com", Field<TextBox>("textBoxszCc").Text);
		Assert.Equal("Hello", Field<TextBox>("textBoxszSubject").Text);
		// The date text depends on the local time zone and format, so only its presence is
		// checked.
		Assert.NotEqual("", Field<TextBox>("textBoxszDate").Text);
		Assert.Equal(new[] { "report.pdf" }, Field<ListView>("listView1").Items.Cast<ListViewItem>().Select(item => item.Text));
	}

	[Fact]
	public void CheckingAFolderChecksItsSubfolders()
	{
		LoadStore();
		TreeNode inbox = Node(Field<TreeView>("treeViewMails"), "Inbox");
		inbox.Checked = true;
		Assert.True(inbox.Nodes[0].Checked);
		inbox.Checked = false;
		Assert.False(inbox.Nodes[0].Checked);
	}

	[Fact]
	public void AFileThatIsNotAStoreIsRefusedAndTheWindowStaysAsItWas()
	{
		LoadStore();
		string fileName = Path.Combine(folder, "notastore.ost");
		File.WriteAllText(fileName, "not a store");
		// One error message, and Folders still holds the seven top folders of the earlier store.
		Assert.Single(Answering(() => Call("LoadStore", fileName)));
		Assert.Equal(7, Field<TreeView>("treeViewFolder").Nodes.Count);
	}

	[Fact]
	public void ConvertWritesEachCheckedFolderOnceWithItsItems()
	{
		LoadStore();
		// Calendar is checked in two trees and Projects without its parent, so the file must hold
		// Calendar once and Inbox only as the empty parent of Projects.
		Node(Field<TreeView>("treeViewCalendar"), "Calendar").Checked = true;
		Node(Field<TreeView>("treeViewFolder"), "Calendar").Checked = true;
		Node(Field<TreeView>("treeViewMails"), "Inbox/Projects").Checked = true;
		string fileName = Path.Combine(folder, "converted.pst");
		Assert.Single(Answering(() => Call("ExportFolders", Call("CheckedFolders"), fileName)));
		StoreFolder root = StoreFolder.Open(fileName);
		Assert.Equal(new[] { "Calendar", "Inbox" }, root.SubFolders.Select(sub => sub.Name).OrderBy(name => name));
		Assert.Equal(new[] { "Calendar item" }, root.SubFolders.Single(sub => sub.Name == "Calendar").Messages.Select(message => message.Subject));
		StoreFolder inbox = root.SubFolders.Single(sub => sub.Name == "Inbox");
		Assert.Empty(inbox.Messages);
		MimeMessage plan = inbox.SubFolders.Single().Messages.Single();
		Assert.Equal(("Plan", "ann@example.com", "plan.txt"), (plan.Subject, plan.From.Mailboxes.Single().Address, plan.Attachments.OfType<MimePart>().Single().FileName));
	}

	[Fact]
	public void ConvertWithNoStoreOrNothingCheckedOnlyGivesAMessage()
	{
		// The first call finds no store and the second finds no checked folder; each shows one
		// message box and no file dialog.
		Assert.Equal(new[] { form.Text }, Answering(() => Call("toolStripConvert_Click", null, EventArgs.Empty)));
		LoadStore();
		Assert.Equal(new[] { form.Text }, Answering(() => Call("toolStripConvert_Click", null, EventArgs.Empty)));
	}

	/// <summary>The local Dovecot that tests/run starts (stubs/dovecot).</summary>
	private static ImapClient Dovecot(string password = "secret")
	{
		ImapClient client = new ImapClient();
		client.Connect("127.0.0.1", 1143, MailKit.Security.SecureSocketOptions.Auto);
		client.Authenticate("test@calvifen.example", password);
		return client;
	}

	private void UploadCheckedFolders(string password)
	{
		LoadStore();
		Node(Field<TreeView>("treeViewCalendar"), "Calendar").Checked = true;
		Node(Field<TreeView>("treeViewMails"), "Inbox/Projects").Checked = true;
		using ImapClient client = Dovecot();
		// Deletes every folder except INBOX, both at the top and inside INBOX, so each upload
		// starts from an empty account.
		foreach (IMailFolder old in client.GetFolder(client.PersonalNamespaces[0]).GetSubfolders().Concat(client.Inbox.GetSubfolders()).Where(sub => sub.Name != "INBOX"))
			old.Delete();
		// Success and failure alike must end in exactly one message box from UploadFolders.
		Assert.Single(Answering(() => Call("UploadFolders", Call("CheckedFolders"), "127.0.0.1", 1143, "test@calvifen.example", password)));
	}

	[Fact]
	public void UploadCreatesTheCheckedFoldersWithTheirItems()
	{
		UploadCheckedFolders("secret");
		using ImapClient client = Dovecot();
		IMailFolder calendar = client.GetFolder(client.PersonalNamespaces[0]).GetSubfolder("Calendar");
		calendar.Open(FolderAccess.ReadOnly);
		Assert.Equal("Calendar item", calendar.GetMessage(0).Subject);
		IMailFolder projects = client.Inbox.GetSubfolder("Projects");
		projects.Open(FolderAccess.ReadOnly);
		Assert.Equal(new[] { "Plan" }, Enumerable.Range(0, projects.Count).Select(index => projects.GetMessage(index).Subject));
	}

	[Fact]
	public void UploadWithAWrongPasswordIsRefusedAndUploadsNothing()
	{
		UploadCheckedFolders("wrong");
		using ImapClient client = Dovecot();
		// Authentication fails before CopyFolders runs, so no Calendar folder may exist.
		Assert.DoesNotContain(client.GetFolder(client.PersonalNamespaces[0]).GetSubfolders(), sub => sub.Name == "Calendar");
	}
}
