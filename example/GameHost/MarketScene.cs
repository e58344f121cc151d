// The market's roots, which the main menu and the game scene both hold: the merchant (MarketVisualModel) with its
// pages, and the coin plate with the market button (MarketPlace). The power-ups it sells are the game store's
// (Resources/_appStore): their names and prices come from there.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// The market's own scene (LoadManager.MARKET_SCENE_NAME, which LevelLoader loads for LoadingScene.Market; no
        /// code asks for that yet): the market with the interface camera, button listener, sounds and popups it uses.
        /// </summary>
        private static void GameStorage()
        {
            GameStorage(PowerUpIcons("powerUps"), PowerUpIcons("gold"));
        }

        /// <summary>The market's own scene, built and awake, selling these power-ups in place of the store's (a test's market).</summary>
        public static MarketVisualModel BuildMarket(FM2_Icon[] upgrades, FM2_Icon[] gold)
        {
            MarketVisualModel market = null;
            Build(() => market = GameStorage(upgrades, gold));
            return market;
        }

        private static MarketVisualModel GameStorage(FM2_Icon[] upgrades, FM2_Icon[] gold)
        {
            Camera ui = UICamera();
            Root("BoxButtonListener", typeof(BoxButtonListener));
            ResourceManagers(typeof(SoundsManager));
            Root("SoundsPlayer", typeof(SoundsPlayer));
            Root("ElsarexAndroidPlugin", typeof(ElsarexAndroidPlugin));
            Popups();
            return Market(ui, upgrades, gold);
        }

        /// <summary>The market selling the store's power-ups.</summary>
        private static void Market(Camera ui)
        {
            Market(ui, PowerUpIcons("powerUps"), PowerUpIcons("gold"));
        }

        private static MarketVisualModel Market(Camera ui, FM2_Icon[] upgrades, FM2_Icon[] gold)
        {
            Root("MarketShine", typeof(MarketGUI_ShineController));
            Root("MarketSounds", typeof(MarketGUI_Sounds));
            var dialog = Root("MarketDialog", typeof(MarketDialog)).GetComponent<MarketDialog>();
            var packs = new List<FM2_GoldPack>();
            foreach (FM2_Icon icon in gold) if (icon.PowerUp is FM2_GoldPack) packs.Add((FM2_GoldPack)icon.PowerUp);
            Set(dialog, "packs", packs.ToArray());
            MarketVisualModel market = Merchant(ui, upgrades, gold);
            CoinPlate();
            return market;
        }

        /// <summary>The merchant: the models it plays (clips and events by the names the code uses), its pages' prefabs and the scroll.</summary>
        private static MarketVisualModel Merchant(Camera ui, FM2_Icon[] upgrades, FM2_Icon[] gold)
        {
            // The item info panel's prefab, with the mannequin showing helmets.
            GameObject manikinPrefab = Prefab("Manikin");
            var manikin = Add<PerseyManikin>(manikinPrefab);
            Set(manikin, "manikinModel", Model(Child(manikinPrefab, "model"), new string[0], new[] { "run", "jump" }));
            Set(manikin, "outfitHelmetLinker", Add<OutfitLinker>(Child(manikinPrefab, "helmet")));
            GameObject infoPrefab = Prefab("ItemInfo");
            var info = Add<MarketUI_ItemInfo>(infoPrefab);
            Set(info, "manikin", manikin);
            Set(info, "titleLines", new[] { Text(infoPrefab, "title") });
            Set(info, "descriptionLines", new[] { Text(infoPrefab, "line 1"), Text(infoPrefab, "line 2") });
            Set(info, "widthTitle", new[] { 10f });
            Set(info, "widthLines", new[] { 10f, 10f });

            GameObject goldInfoPrefab = Prefab("GoldPackInfo");
            var goldInfo = Add<MarketGUI_GoldPackInfo>(goldInfoPrefab);
            Set(goldInfo, "coinSprite", Renderable(Child(goldInfoPrefab, "coin")).transform);
            Set(goldInfo, "textCoins", Text(goldInfoPrefab, "coins"));
            Set(goldInfo, "textPersent", Text(goldInfoPrefab, "persent"));
            Set(goldInfo, "withPersent", new Renderer[0]);
            Set(goldInfo, "withoutPersent", new Renderer[] { Text(goldInfoPrefab, "description 1").renderer, Text(goldInfoPrefab, "description 2").renderer });

            GameObject market = Root("Market");
            var scroll = Add<MarketGUI_Scroll>(Child(market, "Scroll"));
            var model = Add<MarketVisualModel>(market);
            var germesNodes = new string[10];
            for (int i = 0; i < germesNodes.Length; i++) germesNodes[i] = "node " + i;
            ModelSheme germes = Model(Child(market, "Germes"), germesNodes, new[] { "in", "out", "open", "close" },
                "in", "inEnd", "out", "outEnd", "open", "itemShow", "close", "itemHide");
            Set(model, "mGermes", germes);
            // Where the merchant holds its buttons (the code gives no places): the back sign (node 0) right of the
            // coin plate, whose arch its hit box reaches to; the three categories (nodes 1 to 3), whose centres hang
            // 3 below them, along the top; the restore button (node 7) bottom right.
            germes.transform.Find("node 0").localPosition = new Vector3(6.5f, 4.2f, 0f);
            germes.transform.Find("node 1").localPosition = new Vector3(-3f, 5.5f, 0f);
            germes.transform.Find("node 2").localPosition = new Vector3(0f, 5.5f, 0f);
            germes.transform.Find("node 3").localPosition = new Vector3(3f, 5.5f, 0f);
            germes.transform.Find("node 7").localPosition = new Vector3(6f, -4f, 0f);
            Set(model, "mGermesHead", Model(Child(market, "Head"), new string[0], new[] { "anim" }));
            foreach (string category in new[] { "mcHeart", "mcHelmet", "mcGold" })
            {
                ModelSheme button = Model(Child(market, category), new[] { "badge" }, new[] { "on", "off" });
                var swing = Add<MarketItemAnimation>(button.gameObject);
                swing.weight = Child(button.gameObject, "weight").transform;
                Set(model, category, button);
            }
            Set(model, "mcBadge", ModelPrefab("Badge", new string[0], "show", "hide"));
            Set(model, "mItemShine", ModelPrefab("ItemShine", new[] { "glow" }, "show", "hide", "hidden"));
            Set(model, "mButtonHand", MarketHand());
            Set(model, "mItemBoard", ModelPrefab("ItemBoard", new[] { "red", "green", "price" }, "redHidden", "redShow", "redHide", "redJump"));
            Set(model, "mItemBoardTextRed", ModelPrefab("TextRed", new string[0], "buy", "get", "equip", "upgrade", "hidden"));
            Set(model, "mItemBoardTextGreen", ModelPrefab("TextGreen", new string[0], "notBought", "justBought", "bought", "justEquiped", "equiped", "justUpgraded", "upgraded"));
            Set(model, "mButtonBack", Model(Child(market, "Back"), new[] { "sign" }, new[] { "show", "tap", "click" }));
            Set(model, "mButtonRestore", Model(Child(market, "Restore"), new string[0], new[] { "show", "click" }));
            Set(model, "marketUI_info_prefab", infoPrefab.transform);
            Set(model, "marketUI_goldPack_info_prefab", goldInfo);
            Set(model, "marketFont", BitmapFont());
            Set(model, "categoryTextFont", BitmapFont());
            Set(model, "iconsUpgrade", Icons(market, "Upgrades", upgrades));
            Set(model, "iconsGold", Icons(market, "Gold", gold));
            Set(model, "badgeIcon_Sale", Renderable(Prefab("SaleBadge")).transform);
            Set(model, "meshProgressBarChunk", Quad());
            Set(model, "meshProgressBarChunkDisabled", Quad());
            Set(model, "meshProgressBarSide", Quad());
            Set(model, "scroll", scroll);
            Set(model, "CameraUI", ui);
            return model;
        }

        /// <summary>The coin plate: the sprites it lays out, the number it shows and the button opening the market.</summary>
        private static void CoinPlate()
        {
            GameObject plate = Root("MarketPlace");
            plate.transform.position = new Vector3(4.5f, 4.2f, -1f);
            // The plate's pieces are laid out from their sizes (a unit each: the scene gives none).
            foreach (string piece in new[] { "arch", "stick", "up", "downSprite" })
                Sprite(Child(plate, piece), 1f, 1f);
            GameObject platePiece = Child(plate, "Plate");
            GameObject icon = Child(plate, "Icon");
            Child(plate, "Coins", typeof(exSpriteFont));
            GameObject buttonGo = Child(platePiece, "MarketButton");
            exSprite iconSprite = Sprite(Child(icon, "icon"), "market", "matket_pushed", "locked");
            exSprite plateSprite = Sprite(Child(platePiece, "plate"));
            var button = Add<InGameMarketButton>(buttonGo);
            Set(button, "iconSprite", iconSprite);
            Set(button, "plateSprite", plateSprite);
            HitBox(button, 1.5f);
            var place = Add<MarketPlace>(plate);
            foreach (string piece in new[] { "arch", "stick", "up", "downSprite" })
                Set(place, piece, plate.transform.Find(piece).GetComponent<exSprite>());
            Set(place, "iconMarket", iconSprite);
            Set(place, "buttonPlate", plateSprite);
            Set(place, "button", button);
        }

        /// <summary>
        /// The power-ups of a store group (Resources/_appStore/_group), each with its market icon and its base level: the
        /// store's name for it, its price in coins and, for one sold for real money, its store product. Kept as
        /// prefabs: the market makes the icons it shows.
        /// </summary>
        private static FM2_Icon[] PowerUpIcons(string group)
        {
            var icons = new List<FM2_Icon>();
            var asset = (TextAsset)Resources.Load("_appStore/_group/" + group, typeof(TextAsset));
            JSONObject ids = new JSONObject(asset.text).GetField("stuffID");
            foreach (JSONObject id in ids.list)
            {
                GameStore.Stuff stuff = GameStore.InGameStorage.GetInstance().GetStuffByID(id.str);
                // The store's FM2_PowerUp_X is the class FM2_X, whose levels are FM2_XUpgrade.
                Type type = typeof(FM2_PowerUpBase).Assembly.GetType("FM2_" + id.str.Substring("FM2_PowerUp_".Length));
                Type upgradeType = type.Assembly.GetType(type.Name + "Upgrade");
                GameObject go = Prefab(type.Name);
                var powerUp = (FM2_PowerUpBase)Add(go, type);
                Set(powerUp, "displayName", stuff.GetName());
                Set(powerUp, "cost", stuff.GetGold());
                if (stuff.GetAppId() != null)
                {
                    // Sold for real money: the store's product.
                    var product = Add<AppStoreItem>(go);
                    product.ID = stuff.GetAppId();
                    product.title = stuff.GetName();
                    Set(powerUp, "appStore", product);
                }
                GameObject level = Child(go, type.Name + " level 0");
                var upgrade = (FM2_UpgradeBase)Add(level, upgradeType);
                Set(upgrade, "displayName", stuff.GetName());
                GameObject iconGo = Renderable(Prefab(type.Name + " icon"));
                var icon = Add<FM2_Icon>(iconGo);
                Set(icon, "powerup", powerUp);
                Set(powerUp, "iconPrefab", icon);
                icons.Add(icon);
            }
            return icons.ToArray();
        }

        /// <summary>The hand pointing at the market button: a model prefab with the clips MarketHandButton plays.</summary>
        private static ModelSheme MarketHand()
        {
            ModelSheme hand = ModelPrefab("MarketHand", new string[0], "in", "out", "tik", "reset");
            Add<MarketHandButton>(hand.gameObject);
            return hand;
        }

        private static FM2_IconsController Icons(GameObject parent, string name, FM2_Icon[] icons)
        {
            var controller = Add<FM2_IconsController>(Child(parent, name));
            Set(controller, "icons", icons);
            return controller;
        }

        /// <summary>The game's bitmap font (a component kept on an asset); without art its glyph tables are empty.</summary>
        private static Font BitmapFont()
        {
            return Add<Font>(Prefab("Font"));
        }

        private static FontDrawer Text(GameObject parent, string name)
        {
            var text = Add<FontDrawer>(Child(parent, name));
            text.Font = BitmapFont();
            return text;
        }
    }
}
