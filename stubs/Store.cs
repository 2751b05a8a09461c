// Stand-in for an OST/PST file library, which no registry serves and which would outgrow all its callers. Here a
// store file is a zip archive whose entries are "<folder path>/<n>.eml", one MIME message per item, and
// "<folder path>/" for an empty folder; the messages are read and written with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MimeKit;

namespace PstStore;

public class StoreFolder
{
	public string Name { get; set; }
	public string Path { get; set; }
	public List<StoreFolder> SubFolders { get; } = new List<StoreFolder>();
	public List<MimeMessage> Messages { get; } = new List<MimeMessage>();

	/// <summary>Reads a store file; the root folder that it returns has no name and holds the top folders.</summary>
	public static StoreFolder Open(string fileName)
	{
		StoreFolder root = new StoreFolder { Name = "", Path = "" };
		using ZipArchive archive = new ZipArchive(File.OpenRead(fileName));
		foreach (ZipArchiveEntry entry in archive.Entries)
		{
			int slash = entry.FullName.LastIndexOf('/');
			if (slash < 0)
				throw new InvalidDataException(entry.FullName + " is not in a folder.");
			StoreFolder folder = root;
			foreach (string name in entry.FullName.Substring(0, slash).Split('/'))
				folder = folder.SubFolders.Find(sub => sub.Name == name) ?? folder.Add(name);
			if (slash < entry.FullName.Length - 1)
			{
				using Stream stream = entry.Open();
				folder.Messages.Add(MimeMessage.Load(stream));
			}
		}
		return root;
	}

	private StoreFolder Add(string name)
	{
		StoreFolder folder = new StoreFolder { Name = name, Path = Path == "" ? name : Path + "/" + name };
		SubFolders.Add(folder);
		return folder;
	}
}

/// <summary>Writes a store file in the format that StoreFolder.Open reads.</summary>
public class StoreWriter : IDisposable
{
	private readonly ZipArchive archive;
	private int count;

	public StoreWriter(string fileName)
	{
		archive = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create);
	}

	public void AddFolder(string path) => archive.CreateEntry(path + "/");

	public void AddMessage(string path, MimeMessage message)
	{
		using Stream stream = archive.CreateEntry(path + "/" + ++count + ".eml").Open();
		message.WriteTo(stream);
	}

	public void Dispose() => archive.Dispose();
}
