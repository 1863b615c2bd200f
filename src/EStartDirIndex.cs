public enum EStartDirIndex
{
    up,
    down,
    right,
    left
}
