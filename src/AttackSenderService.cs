using System;

internal sealed class AttackSenderService
{
    public void xvv(int jta, int jtb, int jtc, int jtd, int jte)
    {
        throw new NotImplementedException();
    }
}
