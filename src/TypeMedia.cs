/// <summary>
/// Disposizione di immagine e testo in una carta Media.
/// </summary>
public enum TypeMedia {
	FullImage,
	RightTextLeftImage,
	LeftTextRightImage,
	FullText,
	FullImageWithCaption
}
