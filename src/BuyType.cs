public enum BuyType
{
    Coin,
    Dia
}
