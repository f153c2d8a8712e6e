/*
 * Flashes a canvas group: when OnFeverFire runs, the alpha jumps to StartAlpha and a DOTween tween
 * fades it to zero over fadeTime using easeType.
 */
using DG.Tweening;
using UnityEngine;

public class FlashCanvas : MonoBehaviour
{
    public CanvasGroup alpha;
    public float StartAlpha = 0.5f;
    public Ease easeType = Ease.InCirc;
    public float fadeTime = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnFeverFire()
    {
        alpha.alpha = StartAlpha;
        DOTween.To(() => alpha.alpha, x => alpha.alpha = x, 0, fadeTime).SetEase(easeType);
    }
}
