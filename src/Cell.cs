/// <summary>
/// A cell of a grid.
/// </summary>
public class Cell
{
}
