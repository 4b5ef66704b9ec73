// Stand-in for Camera Filter Pack: the screen filters the scripts switch on and off (enabled comes
// from Behaviour). They draw nothing here.
using UnityEngine;

public partial class CameraFilterPack_AAA_SuperHexagon : MonoBehaviour { }

public partial class CameraFilterPack_Drawing_Manga_FlashWhite : MonoBehaviour { }

public partial class CameraFilterPack_Light_Water2 : MonoBehaviour { }

public partial class CameraFilterPack_Noise_TV_3 : MonoBehaviour { }
