/*
 * Registers itself with the shared button listener on start and prints a message for each click,
 * down and out event.
 */
using UnityEngine;


public class BoxButtonTest : BoxButton
{
    void Start ()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
    }

    public override void Click()
    {
        print("Click");
    }

    public override void Down()
    {
        print("Down");
    }

    public override void Out()
    {
        print("Out");
    }
}
