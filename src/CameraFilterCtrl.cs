/*
 * Toggles four camera filter components: the alcohol and noise filters are enabled for a duration
 * and switched off by Update once Time.time passes their stop time, while StopAllEff disables all
 * four at once.
 */
using UnityEngine;

public class CameraFilterCtrl : MonoBehaviour
{
    public CameraFilterPack_Drawing_Manga_FlashWhite FlashWhiteAsBossDead;
    public CameraFilterPack_AAA_SuperHexagon HexagonAsShield;
    public CameraFilterPack_Light_Water2 WaterEffAsAlcohol;
    public CameraFilterPack_Noise_TV_3 NoiseScreen;

    private float _stopAlcoholEffAt;

    protected bool _hasAlcoholEff;

    private float _stopNoiseEffAt;

    public void AddAlcoholEffect(float duration)
    {
        // Each call replaces the stop time, so a shorter new duration cuts a running effect short.
        _stopAlcoholEffAt = Time.time + duration;
        _hasAlcoholEff = true;
        WaterEffAsAlcohol.enabled = true;
    }

    public void AddNoiseEffect(float duration)
    {
        _stopNoiseEffAt = Time.time + duration;
        NoiseScreen.enabled = true;
    }

    protected void Update()
    {
        if (_hasAlcoholEff && _stopAlcoholEffAt <= Time.time)
        {
            _hasAlcoholEff = false;
            _stopAlcoholEffAt = 0;
            WaterEffAsAlcohol.enabled = false;
        }

        // This check uses the filter's enabled state, so a noise filter enabled elsewhere without
        // a later stop time turns off on the next frame.
        if (NoiseScreen.enabled && _stopNoiseEffAt <= Time.time)
        {
            _stopNoiseEffAt = 0;
            NoiseScreen.enabled = false;
        }
    }

    public void StopAllEff()
    {
        FlashWhiteAsBossDead.enabled = false;
        HexagonAsShield.enabled = false;
        WaterEffAsAlcohol.enabled = false;
        NoiseScreen.enabled = false;
    }
}
