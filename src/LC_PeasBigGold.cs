public class LC_PeasBigGold : LC_PeasGoldBase
{
}
