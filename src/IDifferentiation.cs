/// <summary>
/// Something that varies itself a little at spawn, so that copies of one template do not behave
/// exactly alike.
/// </summary>
public interface IDifferentiation
{
	void MakeDifference();
}
