/*
 * Fades the two loading images under Panel/LoadingImg in or out together with DOTween over the
 * given number of seconds. Selection_Screen instantiates LoadingCanvas and calls the fade-in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FadeScreen : MonoBehaviour
{
    public void FadeOutLoadingScreen(float time)
    {
        // DOFade tweens only the alpha value, where 0 is fully transparent.
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(0f, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(0f, time);
    }
    public void FadeInLoadingScreen(float time)
    {
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(1.0f, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(1.0f, time);
    }
}
