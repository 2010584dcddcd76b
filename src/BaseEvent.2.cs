/*
 * Defines the base event: a type string that EventDispatcher uses as its routing key, plus an
 * untyped data payload.
 */
using UnityEngine;
using UnityEngine.UI;
using DOTWeen = DG.Tweening;
using pellanix.ui;

public class BaseEvent {
    #region 属性
    public string type { get;set; }
    public object data;
    #endregion

    #region 构造方法
    public BaseEvent(string type) {
        this.type = type;
    }
    #endregion

}
