using Xunit;

public class BuyTests
{
    const string Panel = "Canvas/PanelUI/GoodsBuyPanel/";

    [Fact]
    public void BuyingFillsTheWarehouse()
    {
        Game game = Game.Returning();
        game.Do("click Canvas/MainUI/GoodsBT", "wait 0.2");
        // FullBT cannot be clicked until some goods have been picked.
        Assert.Contains("is not interactable", game.Do("click " + Panel + "FullBT"));
        // Two clicks on row 0 pick 2 of it, which takes 2 of the warehouse's 5 places.
        game.Do("click " + Panel + "CanSelect/Viewport/Content/0", "click " + Panel + "CanSelect/Viewport/Content/0", "wait 0.1");
        string screen = game.Do("show " + Panel);
        Assert.Contains("Selected/Viewport/Content/0/Num: 2", screen);
        Assert.Contains("CangNum: 仓库容量：2 / 5", screen);
        // FullBT tops the pick up to the free room, 2 to 5.
        Assert.Contains("CangNum: 仓库容量：5 / 5", game.Do("click " + Panel + "FullBT", "wait 0.1", "show " + Panel));
        screen = game.Do("click " + Panel + "BuyBT", "wait 0.5", "show");
        Assert.Contains("采购成功！", screen);
        Assert.DoesNotContain("GoodsBuyPanel", screen);
        // 5 goods at 20 each: 200 - 100 = 100.
        Assert.Contains("Canvas/MainUI/Cash/Num: 100", screen);
        screen = game.Do("click Canvas/MainUI/CangBT", "wait 0.5", "show Canvas/PanelUI/CangPanel/AllGoods/Viewport/Content/0");
        Assert.Contains("/0/Num: 5", screen);
        // The shown price is purchase / sale, 20 / 30.
        Assert.Contains("/0/Price: 20 / <color=#00ff00ff>30</color>", screen);
        game.NoErrors();
    }

    [Fact]
    public void CashRoomAndLockAreChecked()
    {
        Game game = Game.Returning();
        // Cash 50 is below the 100 that 5 goods at 20 cost.
        MainLoad.Perdata[1] = "0|50";
        game.Do("click Canvas/MainUI/GoodsBT", "wait 0.2");
        // Six clicks stop at the 5 the warehouse holds, and row 1 then finds no room.
        for (int i = 0; i < 6; i++) game.Do("click " + Panel + "CanSelect/Viewport/Content/0");
        game.Do("click " + Panel + "CanSelect/Viewport/Content/1", "wait 0.1");
        string screen = game.Do("show " + Panel);
        Assert.Contains("CangNum: 仓库容量：5 / 5", screen);
        Assert.DoesNotContain("Selected/Viewport/Content/1", screen);
        Assert.Contains("现金不足！", game.Do("click " + Panel + "BuyBT", "wait 0.1", "show"));
        // A refused purchase adds no goods and takes no cash.
        Assert.Empty(MainLoad.Goods_now);
        Assert.Equal("0|50", MainLoad.Perdata[1]);
        game.NoErrors();
    }

    [Fact]
    public void GuideLeadsThroughBuying()
    {
        Game game = Game.NewPlayer();
        // Each step must move the guide on to its next tip.
        Assert.Contains("打开商店", game.Do("click Canvas/GuideUI/Start/SureBT", "wait 0.5", "show Canvas/GuideUI"));
        Assert.Contains("“点击”要购买的商品", game.Do("click Canvas/MainUI/GoodsBT", "wait 0.5", "show Canvas/GuideUI"));
        Assert.Contains("单个选择太麻烦", game.Do("click " + Panel + "CanSelect/Viewport/Content/0", "wait 0.5", "show Canvas/GuideUI"));
        Assert.Contains("商品已选择完成", game.Do("click " + Panel + "FullBT", "wait 0.5", "show Canvas/GuideUI"));
        Assert.Contains("打开仓库", game.Do("click " + Panel + "BuyBT", "wait 0.5", "show Canvas/GuideUI"));
        game.NoErrors();
    }
}
