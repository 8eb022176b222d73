/*
 * One wedge's id and value; the builder orders wedges by id before mapping them.
 */
using System;

namespace BRITEVEX.BoardGame.Model.Dto {
    public class BoardWedgeDto {
        [Obsolete("backward compatibility for OZ-797 Migration scripts")]
        public int value;

        [Obsolete("backward compatibility for OZ-797 Migration scripts")]
        public int id;
    }
}
