using UnityEngine;

/// <summary>
/// The menu sounds, on the "SOUNDS" object. Each clip plays through the AudioSource beside it.
/// </summary>
public class GameSound : MonoBehaviour
{
    public AudioClip buttonClip; // butonlara basilinca calan ses
    public AudioClip menuComeClip; // oyun ici menu gelirken calan ses
    public AudioClip menuGoClip; // oyun ici menu giderken calan ses
    public AudioClip slideMenuClip; // menuler kayarken calan ses

    private AudioSource _audio
    {
        get
        {
            return GetComponent<AudioSource>();
        }
    }

    public void ButtonSound()
    {
        _audio.PlayOneShot(buttonClip);
    }

    // _volume: PlayOneShot'in ses carpani
    public void MenuCome(float _volume)
    {
        _audio.PlayOneShot(menuComeClip, _volume);
    }

    public void MenuGo(float _volume)
    {
        _audio.PlayOneShot(menuGoClip, _volume);
    }

    // Invoke("SlideMenuSound", t) ile gecikmeli cagrilir
    void SlideMenuSound()
    {
        _audio.PlayOneShot(slideMenuClip);
    }
}
