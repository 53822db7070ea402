/*
 * Shows the parent Enemy's health ratio each frame and hides the parent object once timer runs
 * out; setting timer to a positive value keeps it shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敌人头顶血条
/// </summary>
public class SliderHp : MonoBehaviour
{
    /// <summary>
    /// 显示时间
    /// </summary>
    [HideInInspector] public float timer;
    Slider slider;
    Parameter parameter;

    private void Awake()
    {
        slider = GetComponent<Slider>();
        parameter = GetComponentInParent<Enemy>().parameter;
    }

    private void Update()
    {
        slider.value = (float)parameter.health / parameter.health_max;
        timer -= Time.deltaTime;
        if (timer <= 0)
            transform.parent.gameObject.SetActive(false);
    }
}
