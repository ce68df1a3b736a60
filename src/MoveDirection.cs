/// <summary>
/// Names no direction or one of four: left, right, up, down.
/// </summary>
public enum MoveDirection
{
    None,
    Left,
    Right,
    Up,
    Down,
}
