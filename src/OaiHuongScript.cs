/*
 * Logs a harvest message, then runs the inherited CayTrongScript harvest.
 */
using UnityEngine;

public class OaiHuongScript : CayTrongScript
{
    public override void ThuHoach()
    {
        print("Thu hoach oai huong!");
        base.ThuHoach();
    }
}
