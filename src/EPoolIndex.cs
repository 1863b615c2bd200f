public enum EPoolIndex
{
    Enemy
}
