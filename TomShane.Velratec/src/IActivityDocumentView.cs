namespace TomShane.Velratec
{
	/// <summary>
	/// Marks the views of the modules that show activities (IActivityDocumentModule).
	/// </summary>
	interface IActivityDocumentView : IDocumentView
	{
	}
}
