public partial class Ads_NativeX
{
    // The transferred amount is kept in _totalRewards, and its whole points are paid as coins.
    void e_balanceTransfered(double amount)
    {
        _totalRewards = amount;
        poin = (int)_totalRewards;
        simpanData.SetPlayerActualCoins(poin);
    }
}
