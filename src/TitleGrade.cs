/// <summary>
/// NONE, at value zero, is the default; grades ONE to FIVE follow in order.
/// </summary>
public enum TitleGrade
{
	NONE,
	ONE,
	TWO,
	THREE,
	FOUR,
	FIVE,
}
