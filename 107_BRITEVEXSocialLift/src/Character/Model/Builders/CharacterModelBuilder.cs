/*
 * Produces a changed copy of a CharacterModel. The constructor seeds every builder field from an
 * existing model, each With method overwrites one field and returns the same builder so calls can
 * be chained, and Build creates a new model from the current field values. Fields that no With
 * call touches keep the old model's values, and the builder never writes to the old model.
 */
using System;
using BRITEVEX.Shared.Utils;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Character.Model.Builders
{
    public class CharacterModelBuilder
    {
        private CharacterType _characterType;
        private String _avatarUrl;
        private CellPosition _position;
        private String _userId;
        private Boolean _isNewCharacter;
        private Boolean _isOwnCharacter;
        private CharacterDirection _direction;
        private Int32 _onFireLevel;

        /// <summary>
        /// Reads every member of oldModel, so a null argument throws here; no value is checked or
        /// normalised.
        /// </summary>
        public CharacterModelBuilder(CharacterModel oldModel)
        {
            _characterType = oldModel.CharacterType;
            _userId = oldModel.UserId;
            _avatarUrl = oldModel.AvatarUrl;
            _position = oldModel.Position;
            _isNewCharacter = oldModel.IsNewCharacter;
            _isOwnCharacter = oldModel.IsOwnCharacter;
            // The on-fire level is copied from the old model.
            _onFireLevel = oldModel.OnFireLevel;
            _direction = oldModel.Direction;
        }
        
        public CharacterModelBuilder WithUserId(String userId)
        {
            _userId = userId;
            return this;
        }
        
        public CharacterModelBuilder WithCharacterType(CharacterType characterType)
        {
            _characterType = characterType;
            return this;
        }

        public CharacterModelBuilder WithAvatarUrl(String avatarUrl)
        {
            _avatarUrl = avatarUrl;
            return this;
        }
        
        public CharacterModelBuilder WithPosition(CellPosition position)
        {
            _position = position;
            return this;
        }

        public CharacterModelBuilder WithIsNewCharacter(Boolean isNewCharacter)
        {
            _isNewCharacter = isNewCharacter;
            return this;
        }
        
        public CharacterModelBuilder WithIsOwnCharacter(Boolean isOwnCharacter)
        {
            _isOwnCharacter = isOwnCharacter;
            return this;
        }
        
        public CharacterModelBuilder WithDirection(CharacterDirection direction)
        {
            _direction = direction;
            return this;
        }
        
        public CharacterModelBuilder WithRandomDirection()
        {
            // Picks one CharacterDirection value through RandomUtils, replacing any direction set
            // earlier on this builder.
            _direction = RandomUtils.GetEnumRandom<CharacterDirection>();
            return this;
        }

        public CharacterModelBuilder WithDefaultDirection()
        {
            // The CharacterSettings constant used here holds CharacterDirection.NorthWest.
            _direction = CharacterSettings.DefaultEntryCharacterPosition;
            return this;
        }

        public CharacterModelBuilder WithOnFireLevel(Int32 onFireLevel)
        {
            _onFireLevel = onFireLevel;
            return this;
        }
        
        public CharacterModel Build()
        {
            // Arguments follow the CharacterModel constructor order, with user id and avatar URL
            // before type, position, direction and the flags. Each call creates a separate model
            // from the same values, so Build can be called more than once.
            return new CharacterModel(_userId, _avatarUrl, _characterType, _position, _direction, _isNewCharacter, _isOwnCharacter, _onFireLevel);
        }

    }
}
