using MimeKit;

namespace CALVIFEN;

/// <summary>
/// A row of the item list: the properties are the columns' AspectNames and the preview's fields.
/// </summary>
public class MailItem
{
	public MailItem(MimeMessage message)
	{
		Message = message;
	}

	public MimeMessage Message { get; }

	public string szFrom => Message.From.ToString();

	public string szTo => Message.To.ToString();

	public string szCc => Message.Cc.ToString();

	public string szSubject => Message.Subject;

	public string szDate => Message.Date.LocalDateTime.ToString();
}
