/// <summary>
/// Аккаунт разработчика в магазине, чью страницу открывает StartSceneScript.toGP.
/// </summary>
public enum Account
{
    glamourForGames,
    talvaZo
}

public enum ShopType
{
    SpinnerShop,
    BackgroundShop
}

/// <summary>
/// One value for each spinner stat that StaticData keeps, in its order: max speed, grease, spin time.
/// </summary>
public enum BonusType
{
    MaxSpeed,
    Grease,
    SpinTime
}
