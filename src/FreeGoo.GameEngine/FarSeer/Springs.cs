using System;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Dynamics.Joints;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.FarSeer {

    #region MouseSpring

    /// <summary>
    /// Pushes the body's attach point toward TargetPoint by choosing a thrust per axis, capped at
    /// MaxAcceleration times the body's mass.
    /// </summary>
    public class MouseSpring : Spring
    {
        protected Vector2 _bodyAttachPoint;
        protected Vector2 _bodyWorldAttachPoint;
        protected Vector2 _targetPoint;
        protected Vector2 _targetVelocity;
        protected Vector2 _thrustDirection;

        protected float _maxAcceleration;
        protected float _distance;
        protected float _targetSpeedMatching;
        protected float _targetPointProjection;
        protected bool _bodyAttachPointOffsetFromCenter;

        public Vector2 _expectedStopPosition = new Vector2(0, 0);

        //constructor
        public MouseSpring(Body body, Vector2 bodyAttachPoint, Vector2 targetPoint, float maxAcceleration)
        {
            Body = body;
            BodyAttachPoint = bodyAttachPoint;
            TargetPoint = targetPoint;
            MaxAcceleration = maxAcceleration;
            TargetVelocity = Vector2.Zero;
            TargetSpeedMatching = .5f;
            TargetPointProjection = .5f;
            ThrustCutoffDistance = 0f;
            _thrustDirection = new Vector2(0, 0);
        }

        public Body Body { get; set; }
        public Vector2 BodyAttachPoint
        {
            get { return _bodyAttachPoint; }
            set
            {
                _bodyAttachPoint = value;
                // A zero attach point lets Update skip the body-to-world transform and apply the
                // force at the centre.
                _bodyAttachPointOffsetFromCenter = _bodyAttachPoint.LengthSquared() > 0.0f;
            }
        }
        public Vector2 BodyWorldAttachPoint
        {
            get { return _bodyWorldAttachPoint; }
            private set { _bodyWorldAttachPoint = value; }
        }
        public Vector2 TargetPoint
        {
            get { return _targetPoint; }
            set { _targetPoint = value; }
        }
        public Vector2 TargetVelocity
        {
            get { return _targetVelocity; }
            set { _targetVelocity = value; }
        }
        public float TargetPointProjection
        {
            get { return _targetPointProjection; }
            // Clamped to 0..1, so the target's motion is projected by at most the full stopping
            // time.
            set { _targetPointProjection = Math.Min(1, Math.Max(0, value)); }
        }
        public float TargetSpeedMatching
        {
            get { return _targetSpeedMatching; }
            // Clamped to 0..1; 1 subtracts the whole target speed before planning the stop.
            set { _targetSpeedMatching = Math.Min(1, Math.Max(0, value)); }
        }
        /// <summary>
        /// Gets or sets the maximum acceleration.
        /// </summary>
        public float MaxAcceleration {
            get { return _maxAcceleration; }
            set { _maxAcceleration = value; }
        }
        public Vector2 ThrustDirection {
            get { return _thrustDirection; }
        }
        public float Distance {
            get { return _distance; }
        }
        public float ThrustCutoffDistance { get; set; }

        public override void Validate()
        {
            // The spring disposes itself once its body is gone, so it never updates a disposed
            // body.
            if (Body.IsDisposed) { Dispose(); }
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            // The base update may have disposed this spring; stop before touching the body.
            if (IsDisposed) return;

            //Transform the body attach point from body space to world space
            if (_bodyAttachPointOffsetFromCenter)
            {
                Body.GetWorldPosition(ref _bodyAttachPoint, out _bodyWorldAttachPoint);
            }
            else
            {
                _bodyWorldAttachPoint = Body.Position;
            }

            //compute distance
            Vector2 distance = TargetPoint - _bodyWorldAttachPoint;
            _distance = distance.Length();
            // SpringError is the straight-line distance, while thrust is planned separately on X
            // and Y.
            SpringError = _distance;
            
            //Handle the X component
            float distanceToStop;
            float thrustDirectionX = GetThrustDirection(Body.LinearVelocity.X, _targetVelocity.X, distance.X, out distanceToStop);
            // Stop positions are measured from the body centre, not from the attach point.
            _expectedStopPosition.X = Body.Position.X + distanceToStop;

            float thrustDirectionY = GetThrustDirection(Body.LinearVelocity.Y, _targetVelocity.Y, distance.Y, out distanceToStop);
            _expectedStopPosition.Y = Body.Position.Y + distanceToStop;

            _thrustDirection.X = thrustDirectionX;
            _thrustDirection.Y = thrustDirectionY;

            // Force scales with mass so acceleration stays at MaxAcceleration for any mass;
            // MaxAcceleration 10 and mass 2 give 20.
            float maxForce = _maxAcceleration * Body.Mass;
            Vector2 thrustForce = new Vector2(_thrustDirection.X * maxForce, _thrustDirection.Y * maxForce);

            //apply the forces
            if (_bodyAttachPointOffsetFromCenter)
            {
                Body.ApplyForceAtLocalPoint(ref thrustForce, ref _bodyAttachPoint);
            }
            else
            {
                Body.ApplyForce(ref thrustForce);
            }
        }

        /// <summary>
        /// Returns a thrust factor in -1..1 for one axis. distanceToStop stays 0 when the body is
        /// moving away from the target.
        /// </summary>
        public float GetThrustDirection(float speed, float targetSpeed, float distance, out float distanceToStop)
        {
            distanceToStop = 0;
            //apply the target match speed
            speed -= targetSpeed * _targetSpeedMatching;

            //see how long it would take to stop
            float timeToStop = speed / MaxAcceleration;
            //see how far the target will move during that time
            distance += targetSpeed * Math.Abs(timeToStop) * _targetPointProjection;

            //check which way we need to go to reach the target and convert both to positive values
            float forward = 1;
            // Mirror the axis so distance is non-negative and speed has the matching sign.
            if (distance < 0)
            {
                forward = -1;
                speed = -speed;
                distance = -distance;
            }

            //if we need to change direction or are going the wrong way
            //    check if we are close enough we want to thrust fully in the wrong direction to kill speed
            //    and avoid getting stuck just out of reach
            //else, compute the full stop and we apply the reverse thrust
            float forceFactor;
            // Moving away from the target: thrust fully toward it, easing quadratically inside the
            // cutoff. With cutoff 2 and distance 1, the factor is 0.5 and the result is 0.25. A
            // cutoff of 0 always gives full thrust.
            if (speed < 0 && distance > 0)
            {
                if (Math.Abs(distance) < ThrustCutoffDistance)
                {
                    forceFactor = Math.Abs(distance) / ThrustCutoffDistance;
                    return forward * forceFactor * forceFactor;
                }
                else
                {
                    return forward;
                }
            }
            //compute the full stop and we apply the reverse thrust
            timeToStop = Math.Abs(timeToStop);
            // Distance covered while braking at full acceleration. Speed 10 and acceleration 5
            // give t = 2 and 20 - 10 = 10.
            distanceToStop = speed * timeToStop - MaxAcceleration * timeToStop * timeToStop / 2;
            // Brake if stopping would reach or pass the target, otherwise keep accelerating toward
            // it.
            float thrustDirection = forward * (distanceToStop >= distance ? -1 : 1);
            // Put the stop distance back into the caller's axis sign.
            distanceToStop = forward * distanceToStop;
            
            //Do we need full thrust to stop ?
            float lateralError = Math.Abs(distance - distanceToStop);
            // Near the point where braking should begin, thrust fades quadratically instead of
            // switching fully between ±1.
            if (Math.Abs(lateralError) < ThrustCutoffDistance)
            {
                forceFactor = Math.Abs(lateralError) / ThrustCutoffDistance;
                thrustDirection = thrustDirection * forceFactor * forceFactor;
            }

            return thrustDirection;
        }
    }

    #endregion
}
