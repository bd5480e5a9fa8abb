// Replacement for the DOTween tweening plug-in (DG.Tweening): sequences, eases, ids and the
// Transform shortcuts that the game calls, written from those callers. Time comes from the host loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    // OutQuad, the first, is the default.
    public enum Ease { OutQuad, InQuad, InCubic, InExpo, OutBack }

    public abstract class Tween
    {
        internal object _id;
        internal Ease _ease;
        internal bool _terminado;

        public Tween SetEase(Ease ease) { _ease = ease; return this; }

        public Tween SetId(object id) { _id = id; return this; }

        internal abstract float Duracion { get; }

        // Brings the tween to the given time since its own start.
        internal abstract void Actualizar(float transcurrido);

        internal virtual IEnumerable<Tween> ConAnidados() { yield return this; }
    }

    public class Tweener : Tween
    {
        private readonly float _duracion;
        private readonly Func<Vector3> _leer;
        private readonly Action<Vector3> _escribir;
        private readonly Func<Vector3, float, Vector3> _valor;
        private Vector3? _desde;

        internal Tweener(float duracion, Func<Vector3> leer, Action<Vector3> escribir, Func<Vector3, float, Vector3> valor)
        {
            _duracion = duracion;
            _leer = leer;
            _escribir = escribir;
            _valor = valor;
        }

        internal override float Duracion => _duracion;

        internal override void Actualizar(float transcurrido)
        {
            if (_terminado || transcurrido < 0f) return;
            // The start value is taken when the tween starts, not when it is made.
            _desde = _desde ?? _leer();
            float t = _duracion <= 0f ? 1f : Mathf.Clamp01(transcurrido / _duracion);
            _escribir(_valor(_desde.Value, Suavizar(_ease, t)));
            _terminado = t >= 1f;
        }

        private static float Suavizar(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.InCubic: return t * t * t;
                case Ease.InExpo: return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutBack:
                    const float c = 1.70158f;
                    return 1f + (c + 1f) * Mathf.Pow(t - 1f, 3f) + c * Mathf.Pow(t - 1f, 2f);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float inicio, Tween tween)> _pasos = new List<(float, Tween)>();

        // After what is there already.
        public Sequence Append(Tween t) { return Insert(Duration(), t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween._tweens.Quitar(t);
            _pasos.Add((atPosition, t));
            return this;
        }

        public float Duration(bool includeLoops = true) { return Duracion; }

        internal override float Duracion => _pasos.Count == 0 ? 0f : _pasos.Max(p => p.inicio + p.tween.Duracion);

        /// <summary>
        /// A sequence's own ease is not applied to its steps here, unlike DOTween, which eases the
        /// whole sequence timeline.
        /// </summary>
        internal override void Actualizar(float transcurrido)
        {
            if (_terminado) return;
            foreach (var paso in _pasos) paso.tween.Actualizar(transcurrido - paso.inicio);
        }

        internal override IEnumerable<Tween> ConAnidados() { return _pasos.SelectMany(p => p.tween.ConAnidados()).Prepend(this); }
    }

    public static class DOTween
    {
        internal static List<(float inicio, Tween tween)> _tweens = new List<(float, Tween)>();

        internal static T Registrar<T>(T tween) where T : Tween
        {
            _tweens.Add((Host.time, tween));
            return tween;
        }

        internal static void Quitar(this List<(float, Tween)> tweens, Tween tween) { tweens.RemoveAll(t => t.Item2 == tween); }

        public static Sequence Sequence() { return Registrar(new Sequence()); }

        // Stops the tweens with that id, nested ones too; complete takes them to their end first.
        public static int Kill(object targetOrId, bool complete = false)
        {
            // Only ids set with SetId match here; DOTween's shortcuts also set the Transform as
            // target, so Kill(transform) stops them there but finds nothing in this stub.
            List<Tween> conId = _tweens.SelectMany(t => t.tween.ConAnidados()).Where(t => Equals(t._id, targetOrId) && !t._terminado).ToList();
            foreach (Tween tween in conId)
            {
                if (complete) tween.Actualizar(tween.Duracion);
                tween._terminado = true;
                _tweens.Quitar(tween);
            }
            return conId.Count;
        }

        internal static void Actualizar(float ahora)
        {
            foreach (var (inicio, tween) in _tweens.ToList())
            {
                tween.Actualizar(ahora - inicio);
                if (ahora - inicio >= tween.Duracion) _tweens.Quitar(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Registrar(new Tweener(duration, () => target.localScale, v => target.localScale = v, (desde, t) => desde + (endValue - desde) * t));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(Vector3.one * endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here; in DOTween it rounds the tweened values to whole numbers.
            return DOTween.Registrar(new Tweener(duration, () => target.position, v => target.position = v, (desde, t) => desde + (endValue - desde) * t));
        }

        // Swings out by punch and back to the start, vibrato times.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            // elasticity is ignored and the swing keeps its full size until the end, unlike
            // DOTween, whose punch dies down over the duration.
            return DOTween.Registrar(new Tweener(duration, () => target.localScale, v => target.localScale = v, (desde, t) => t >= 1f ? desde : desde + punch * Mathf.Sin(Mathf.PI * vibrato * t)));
        }
    }
}
