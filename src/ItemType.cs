public enum ItemType
{
    Tank,
    MainGun,
    Sub1,
    Drone,
    Coin,
    Cash
}
