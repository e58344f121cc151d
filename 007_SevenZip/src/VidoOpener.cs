/*
 * Button that loads the Video scene when clicked. Show and Hide register or unregister it with the
 * BoxButtonListener singleton and toggle its exSprite. Down and Out do nothing.
 */
using UnityEngine;

public class VidoOpener : BoxButton
{
    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        
        GetComponent<exSprite>().enabled = true;
    }
    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);
        
        GetComponent<exSprite>().enabled = false;
    }
    
    public override void Down(){
    }
    
    public override void Click() {
        Application.LoadLevel( "Video" );
    }
    
    public override void Out(){
    }
}
