// Stand-in for the NativeShare plugin: the phone's share sheet. Here it keeps what it was given;
// Share records it as LastShared so a test can see it.
using System.Collections.Generic;

public partial class NativeShare
{
    public static NativeShare LastShared { get; private set; }

    public List<string> Files { get; } = new List<string>();
    public string Subject { get; private set; }
    public string Text { get; private set; }

    public NativeShare AddFile(string filePath)
    {
        Files.Add(filePath);
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        Subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        Text = text;
        return this;
    }

    public void Share() => LastShared = this;
}
