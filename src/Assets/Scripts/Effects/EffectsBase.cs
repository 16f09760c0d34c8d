using UnityEngine;

/// <summary>
/// base of the effects: scale, colour and the animation of one effect object
/// </summary>
public class EffectsBase : MonoBehaviour
{
    #region Private Field
    private SpriteRenderer _sprite;
    private Animator _ani;
    #endregion


    #region Unity Event
    public virtual void Awake()
    {
        _sprite = gameObject.GetComponent<SpriteRenderer>();
        _ani = gameObject.GetComponent<Animator>();
    }
    #endregion


    #region Public Function
    public void SetScale(float scale)
    {
        transform.localScale = new Vector3(scale, scale, scale);
    }

    public void SetColor(Color color)
    {
        _sprite.color = color;
    }

    public void PlayAnimation()
    {
        _ani.SetTrigger("Do");
    }
    #endregion
}
