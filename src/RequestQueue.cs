/*
 * A Queue of service requests under its own type name, adding nothing.
 */
using System.Collections.Generic;
using Svelto.ServiceLayer;

internal sealed class RequestQueue : Queue<IServiceRequest>
{
}
