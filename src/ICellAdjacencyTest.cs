/// <summary>
/// A strategy that decides whether two Cell values count as adjacent.
/// </summary>
public interface ICellAdjacencyTest
{
	bool IsAdjacent(Cell a, Cell b);
}
