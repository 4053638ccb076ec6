using UnityEngine;

/// <summary>
/// Pops a shop panel open from 0.1 scale and shrinks it away again, stepping 0.08 per frame.
/// </summary>
public class ScalePanelShop : MonoBehaviour {
    public enum StateScale { None,Sbig,Ssmall};
    bool isScale;
    public StateScale state;
    float x;
    public void ScaleBig()
    {
        state = StateScale.Sbig;
        x = 0.1f;
        transform.localScale = new Vector2(0.1f, 0.1f);
      
    }
    public void ScaleSmall()
    {
        state = StateScale.Ssmall;
       
    }
	void Update () {
        if (state == StateScale.Sbig)
        {
            // Per frame, so the animation speed depends on frame rate; about 11 frames from 0.1 to
            // past 0.9.
            x += 0.08f;
            transform.localScale = new Vector2(x, x);
            if (x > 0.9f)
            {
                state = StateScale.None;
            }
        }
        if(state == StateScale.Ssmall)
        {
            x -= 0.08f;
            transform.localScale = new Vector2(x, x);
            if(x < 0.1f)
            {
                // x is not reset here; only ScaleBig resets it, so an opening that sets state
                // directly carries x over.
                gameObject.SetActive(false);
            }
        }	
	}
}
