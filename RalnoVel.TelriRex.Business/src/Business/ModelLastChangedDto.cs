/*
 * Carries a model's Id with its base row's and own row's LastChanged times.
 */
using System;

namespace RalnoVel.TelriRex.Business {
    public class ModelLastChangedDto {
        public Guid Id { get; set; }
        public DateTime BaseLastChanged { get; set; }
        public DateTime ThisLastChanged { get; set; }
    }
}
