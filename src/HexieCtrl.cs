using UnityEngine;


public class HexieCtrl{

    static bool _isHexie = false;
    static bool _hasLoadHexie = false;

    public static void LoadHexieConfig(){

        int defaultVal = 0;

        #if UNITY_ANDROID
        defaultVal = 1;
        #endif

        int val = GameSave.GetInt("HEXIE",defaultVal);

        if( val > 0 ){
            _isHexie = true;
        }else{
            _isHexie = false;
        }
        _hasLoadHexie = true;
    }

    public static bool IsHexie(){
        if( !_hasLoadHexie ){
            LoadHexieConfig();
        }

        return _isHexie;
    }

}
