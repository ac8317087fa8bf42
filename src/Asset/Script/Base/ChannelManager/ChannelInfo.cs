/*
 * Builds, at construction, a name-keyed table of distribution channels for both mobile platforms
 * and a table of signing keystores keyed by KeyCode, then answers queries over the channel table.
 * Each configured channel record carries an id, platform tag, signing KeyCode, build macro, class
 * name, package and payment callback url, with isDanJie true. Bare records set only id, name and
 * isDanJie false. GetChannelDanJie and GetChannelDanJieCount walk the same table with the same
 * filter to list the usable channel names, while isIOS and isAndroid look a channel up by name and
 * test its platform tag. A channel's keyCode is the key that selects its entry in keyDict.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;
using Common;
using GameTool;
using XTool;
using ChannelSystem;

namespace ChannelSystem
{
    /// <summary>
    /// Holds only the two public tables filled in the constructor. Every query reads dict as it is
    /// at call time, so any change made to the public field afterwards shows up in later results.
    /// </summary>
    public class ChannelInfo
    {
        //SDK资源服务器
        string sdkUrl = "http://203.0.113.134/resource/ZySdk/";

        /// <summary>
        /// The key is the channel's name, not its id. Several records share id 1025, so an id
        /// lookup would be ambiguous. Every name must be distinct, or the constructor's Add throws
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, ChannelStuct> dict;//渠道集合
        /// <summary>
        /// Maps each signing code to a keystore file name, store password, alias name and alias
        /// password. A channel record's keyCode field is the value used as the key here.
        /// </summary>
        public Dictionary<KeyCode, KeyStoreInfo> keyDict;//keysotre集合

        //平台
        string ANDROID = "Android";
        /// <summary>
        /// Both tags are stored in each configured record's platform field and compared with
        /// ordinal string equality in isIOS and isAndroid. A record tagged with a differently cased
        /// string would match neither.
        /// </summary>
        string IOS = "IOS";
        /// <summary>
        /// Returns the names of all records with isDanJie true, in the dictionary's enumeration
        /// order. With the table built in the constructor that is 28 names (21 Android, 7 iOS) out
        /// of 65 records. A table with no such records yields an empty array, not null.
        /// </summary>
        public string[] GetChannelDanJie()
        {
            // The array is sized by a separate pass that applies exactly the same isDanJie test,
            // so the fill loop below writes each slot once and leaves none empty.
            int count = GetChannelDanJieCount();
            int index = 0;
            string[] ActiveChannelListName = new string[count];
            foreach (var item in dict)
            {
                if (item.Value.isDanJie)
                {
                    ActiveChannelListName[index] = item.Value.name;
                    // index advances only on matching records, so after the loop it equals count.
                    index++;
                }
            }
            return ActiveChannelListName;
        }
        /// <summary>
        /// Counts records with isDanJie true by a full pass over dict. Nothing is cached, so each
        /// call, including the one made by GetChannelDanJie, walks the whole table.
        /// </summary>
        public int GetChannelDanJieCount()
        {
            int count = 0;
            foreach (var item in dict)
            {
                if (item.Value.isDanJie)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Returns true only when the name is a key in dict and that record's platform equals the
        /// IOS tag. Checking ContainsKey first means an unknown name returns false instead of
        /// throwing KeyNotFoundException from the indexer. The test reads the platform field, not
        /// the name, so a bare record named with an (IOS) suffix still returns false because its
        /// platform is never set.
        /// </summary>
        public bool isIOS(string name)
        {
            bool isIOS = false;
            if (dict.ContainsKey(name) && dict[name].platform == IOS)
            {
                isIOS = true;
            }
            return isIOS;
        }
        /// <summary>
        /// Mirror of isIOS against the ANDROID tag. Unknown names and bare records, whose platform
        /// is unset, return false.
        /// </summary>
        public bool isAndroid(string name)
        {
            bool isAndroid = false;
            if (dict.ContainsKey(name) && dict[name].platform == ANDROID)
            {
                isAndroid = true;
            }
            return isAndroid;
        }
        #region constructor

        /// <summary>
        /// Builds every channel record into a local list, copies the list into dict by name, and
        /// then fills keyDict. The configured records share the one appName local. Each url is
        /// either empty or baseUrl followed by a relative pay path ending in OnPay/. The plain
        /// concatenation adds no separator, which is why baseUrl must end with a slash.
        /// </summary>
        public ChannelInfo()
        {
            #region 游戏自己后台管理渠道
            //App名称

            string appName = "乱世三国";

            //注意最后需要加/

            //外网1
            string baseUrl = "http://203.0.113.141/GamePay/index.php/";

            //外网2
            string baseUrl2 = "http://203.0.113.37/GamePay/index.php/";

            // Created before any record exists. Records reach it only in the copy loop after the
            // whole list is built, so a failure there leaves dict partly filled.
            dict = new Dictionary<string, ChannelStuct>();

            //主渠道
            List<ChannelStuct> listData = new List<ChannelStuct>();


            // The first configured Android record, signed with the KeyCode.MoRen keystore. Its url
            // is String.Empty, which is the same value as the "" used by later records, so code
            // reading url sees no difference between them.
            listData.Add(new ChannelStuct
            {
                id = 1010,
                name = "MyCompany",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "MyCompany",
                className = "LoLChannel",
                package = "com.bellavio.helloZy",
                url = String.Empty,
            });

            // Its callback url is baseUrl plus this channel's own pay path. Because baseUrl ends
            // in a slash, the two parts join with exactly one separator between host path and pay
            // path.
            listData.Add(new ChannelStuct
            {
                id = 1014,
                name = "UC",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "UC",
                className = "UCChannel",
                package = "com.ytx.sf.uc",
                url = baseUrl + "ucPay/OnPay/",
            });
            listData.Add(new ChannelStuct
            {
                id = 1015,
                name = "BaiDu",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "BD",
                className = "BaiduChannel",
                package = "com.ytx.sf.baidu",
                url = baseUrl + "baiduPay/OnPay/",
            });

            listData.Add(new ChannelStuct
            {
                id = 1017,
                name = "HuaWei",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "HW",
                className = "HuaWeiChannel",
                package = "com.ytx.sf.huawei",
                url = baseUrl + "huaweiPay/OnPay/",
            });
            listData.Add(new ChannelStuct
            {
                id = 1018,
                name = "XiaoMi",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "XiaoMi",
                className = "XiaoMiChannel",
                package = "com.ytx.sf.xiaomi",
                url = baseUrl + "xiaomiPay/OnPay/",
            });

            listData.Add(new ChannelStuct
            {
                id = 1020,
                name = "QH360",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "QH360",
                className = "QH360Channel",
                package = "com.ytx.sf.qihoo",
                url = baseUrl + "qihuPay/OnPay/",
            });

            listData.Add(new ChannelStuct
            {
                id = 1023,
                name = "JinLi",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "JinLi",
                className = "JinLiChannel",
                package = "com.ytx.sf.am",
                url = baseUrl + "jinliPay/OnPay/",
            });

            listData.Add(new ChannelStuct
            {
                id = 1024,
                name = "vivo",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "ViVo",
                className = "VivoChannel",
                package = "com.ytx.sf.vivo",
                url = baseUrl + "vivoPay/OnPay/",
            });

            // Shares id 1025, macro, className and keyCode with the next record and with one of
            // the iOS records below. Only the name and package tell them apart, and the distinct
            // name is what keeps them from colliding in dict.
            listData.Add(new ChannelStuct
            {
                id = 1025,
                name = "YiJie(Android)",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "YiJieAndroid",
                className = "YiJieAndroidChannel",
                package = "tcom.ytx.sf.yj",
                url = "",
            });
            listData.Add(new ChannelStuct
            {
                id = 1025,
                name = "YiJie(Android_BT)",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "YiJieAndroid",
                className = "YiJieAndroidChannel",
                package = "com.bellavio.yutianxia",
                url = "",
            });

            // Unlike the records above, which all use KeyCode.MoRen, this one selects the
            // KeyCode.YiJie keystore. That is the code carried by 16 of the 28 configured records.
            listData.Add(new ChannelStuct
            {
                id = 1028,
                name = "MeiZu",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "MeiZu",
                className = "MeiZuChannel",
                package = "com.ytx.sf.mz",
                url = baseUrl + "meizuPay/OnPay/",
            });

            // The only record with KeyCode.DangLe, so it is the only channel tied to that keystore
            // entry.
            listData.Add(new ChannelStuct
            {
                id = 1029,
                name = "DangLe",
                keyCode = KeyCode.DangLe,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "DangLe",
                className = "DangLeChannel",
                package = "com.ytx.sf.dl",
                url = "",
            });


            // Has the same package string as the record with id 1077 below. dict is keyed by name,
            // so two records with one package coexist without conflict.
            listData.Add(new ChannelStuct
            {
                id = 1033,
                name = "TencentY",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "TencentY",
                className = "TencenYChannel",
                package = "com.tencent.tmgp.yutianxia.sfyx",
                url = "",
            });
            listData.Add(new ChannelStuct
            {
                id = 1060,
                name = "KuaiFa(Android)",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "KuaiFaAndroid",
                className = "KuaiFaAndroidChannel",
                package = "com.ytx.sf.kf",
                url = "",
            });

            listData.Add(new ChannelStuct
            {
                id = 1077,
                name = "ShiFeng",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "SF",
                className = "SFChannel",
                package = "com.tencent.tmgp.yutianxia.sfyx",
                url = "",
            });
            listData.Add(new ChannelStuct
            {
                id = 1084,
                name = "LingHou",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "LingHou",
                className = "LingHouChannel",
                package = "com.linghou.ytx",
                url = "",
            });

            listData.Add(new ChannelStuct
            {
                id = 1087,
                name = "LeDou",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "LeDou",
                className = "LeDouChannel",
                package = "com.ytx.sf.linghou",
                url = "",
            });
            // Reuses the macro and className of the record before it, so both map to the same
            // build macro and channel class while keeping separate names, ids and packages.
            listData.Add(new ChannelStuct
            {
                id = 1088,
                name = "QingTianZhu",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "LeDou",
                className = "LeDouChannel",
                package = "com.ytx.qtz.linghou",
                url = "",
            });

            listData.Add(new ChannelStuct
            {
                id = 1089,
                name = "6816",
                keyCode = KeyCode.YiJie,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "P6816",
                className = "P6816Channel",
                package = "com.ytx.sf.p6816",
                url = "",
            });

            listData.Add(new ChannelStuct
            {
                id = 1095,
                name = "GG",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "GG",
                className = "GGChannel",
                package = "com.ytx.sf.gg",
                url = "",
            });

            // Id 3000 breaks the 10xx run. Nothing in this class requires ids to be contiguous,
            // ordered or unique.
            listData.Add(new ChannelStuct
            {
                id = 3000,
                name = "VQS",
                keyCode = KeyCode.MoRen,
                platform = ANDROID,
                appName = appName,
                isDanJie = true,
                macro = "VQS",
                className = "VQSChannel",
                package = "com.ytx.vqs",
                url = "",
            });

            #region 未处理渠道
            // Bare record with only id, name and isDanJie set. Platform, keyCode, macro,
            // className, package and url keep their type defaults. isDanJie false keeps it out of
            // GetChannelDanJie and its count.
            listData.Add(new ChannelStuct
            {
                id = 1026,
                name = "WanDouJia",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1027,
                name = "KuPai",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1030,
                name = "YingYongHui",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1031,
                name = "ChongChong",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1032,
                name = "AnZhi",
                isDanJie = false,
            });
            
            listData.Add(new ChannelStuct
            {
                id = 1034,
                name = "WoNiu",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1035,
                name = "ShuoWan",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1036,
                name = "PengYouWan",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1037,
                name = "XiongMaoWan",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1039,
                name = "Levovo",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1040,
                name = "BenShouJi",
                isDanJie = false,
            });


            listData.Add(new ChannelStuct
            {
                id = 1044,
                name = "SoGou",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1045,
                name = "HaiMa",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1046,
                name = "YouLong",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1047,
                name = "LeYou",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1049,
                name = "ZhuoYi",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1051,
                name = "LeShi",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1053,
                name = "JiFeng",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1054,
                name = "JuFeng",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1057,
                name = "4399",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1068,
                name = "PPTV",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1069,
                name = "YouMi",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1070,
                name = "DianYou",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1071,
                name = "SanXing",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1072,
                name = "TT",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1073,
                name = "KuaiYong",
                isDanJie = false,
            });
           
            listData.Add(new ChannelStuct
            {
                id = 1076,
                name = "PaPa",
                isDanJie = false,
            });
          
            listData.Add(new ChannelStuct
            {
                id = 1078,
                name = "GuoPan",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1079,
                name = "07073",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1080,
                name = "YouXiFan",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1090,
                name = "YanMeng",
                isDanJie = false,
            });
            #endregion
            #endregion

            #region IOS渠道

            // Configured iOS records take the IOS tag, which is the value isIOS tests. All seven
            // of them carry KeyCode.YiJie.
            listData.Add(new ChannelStuct
            {
                id = 1021,
                name = "AppStore(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "IphoneChanel",
                className = "IphoneChanel",
                package = "com.sf.YTX",
                url = "",
            });

            listData.Add(new ChannelStuct
            {
                id = 1022,
                name = "XY(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "XYIpad",
                className = "XYIPhoneChannel",
                package = "com.welrefen.hellozy.xy",
                url = "",
            });
            // The third record with id 1025. Its (IOS) name suffix is the only thing keeping its
            // key distinct from the two Android records that share the id, macro prefix and
            // keyCode.
            listData.Add(new ChannelStuct
            {
                id = 1025,
                name = "YiJie(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "YiJieIPhone",
                className = "YiJieIphoneChannel",
                package = "tcom.ytx.sf.yj",
                url = "",
            });
            listData.Add(new ChannelStuct
            {
                id = 1055,
                name = "ShangMi(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "SMIpad",
                className = "SMIPhoneChannel",
                package = "com.welrefen.hellozy.x7sy",
                url = "",
            });


            listData.Add(new ChannelStuct
            {
                id = 1056,
                name = "IphoneYLXJ(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "AppStore",
                className = "IphoneYLXJChanel",
                package = "com.sf.yulongxiejia",
                url = "",
            });

            // Same package as the record with id 1056 above, but with a different name, id, macro
            // and class.
            listData.Add(new ChannelStuct
            {
                id = 1061,
                name = "KuaiFa(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "KFIpad",
                className = "KFIPhoneChannel",
                package = "com.sf.yulongxiejia",
                url = "",
            });
            listData.Add(new ChannelStuct
            {
                id = 1096,
                name = "DiYiBo(IOS)",
                keyCode = KeyCode.YiJie,
                platform = IOS,
                appName = appName,
                isDanJie = true,
                macro = "DiYiBo_IOS",
                className = "DiYiBoIOSChannel",
                package = "com.sf.dhsg",
                url = "",
            });





            #region 未处理渠道

            // Bare record: despite the (IOS) in its name, platform is left unset, so isIOS returns
            // false for it.
            listData.Add(new ChannelStuct
            {
                id = 1041,
                name = "PP(IOS)",
                isDanJie = false,
            });

            // The same base name appears among the Android bare records without the suffix. Only
            // the (IOS) suffix keeps the two dictionary keys apart.
            listData.Add(new ChannelStuct
            {
                id = 1042,
                name = "KuaiYong(IOS)",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1043,
                name = "AiSi(IOS)",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1048,
                name = "HaiMa(IOS)",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1050,
                name = "Itools(IOS)",
                isDanJie = false,
            });
            listData.Add(new ChannelStuct
            {
                id = 1052,
                name = "TongBuTui(IOS)",
                isDanJie = false,
            });
            #endregion
            #endregion

            // Copies records in list order. dict.Add throws ArgumentException on a repeated name,
            // so a second record reusing an existing name would abort the constructor before
            // keyDict is built. Ids, packages, macros and class names may repeat freely.
            foreach (ChannelStuct item in listData)
            {
                dict.Add(item.name, item);
            }
            #endregion

            #region 简易渠道

            #region keystore
            // Holds one entry per KeyCode. Add throws on a repeated code, so each code maps to
            // exactly one keystore.
            keyDict = new Dictionary<KeyCode, KeyStoreInfo>();

            // The keystore selected by KeyCode.MoRen, which 11 of the configured Android records
            // carry.
            keyDict.Add
                (
                    KeyCode.MoRen,
                    new KeyStoreInfo
                    {
                        storeName = "lol.keystore",
                        storePass = "YOUR_STORE_PASSWORD",
                        aliasName = "lol",
                        aliasPass = "YOUR_ALIAS_PASSWORD"
                    }
                );
            // The keystore selected by KeyCode.DangLe. One channel record uses it.
            keyDict.Add
                (
                    KeyCode.DangLe,
                    new KeyStoreInfo
                    {
                        storeName = "downjoy.keystore",
                        storePass = "YOUR_STORE_PASSWORD",
                        aliasName = "21212",
                        aliasPass = "YOUR_ALIAS_PASSWORD"
                    }
                );
            // The keystore selected by KeyCode.YiJie, shared by the largest group of records: nine
            // Android and all seven configured iOS ones.
            keyDict.Add
                (
                    KeyCode.YiJie,
                    new KeyStoreInfo
                    {
                        storeName = "snowfish.keystore",
                        storePass = "YOUR_STORE_PASSWORD",
                        aliasName = "com.sf.ks.mm",
                        aliasPass = "YOUR_ALIAS_PASSWORD"
                    }
                );
            // Debug keystore with the standard debug alias and passwords. No record in the channel
            // list carries KeyCode.android, so this entry is reached only when that code is looked
            // up directly.
            keyDict.Add
                (
                    KeyCode.android,
                    new KeyStoreInfo
                    {
                        storeName = "debug.keystore",
                        storePass = "android",
                        aliasName = "androiddebugkey",
                        aliasPass = "android"
                    }
                );
            #endregion
        }
        #endregion
    }
}
