/* LanraVexGallery image slider: one picture at a time, paging, a lightbox and tooltips.
   lanraVexSlider($, nr, o) starts the slider of the element #nr with the module's settings o (strings, as the view hands them on). */
function lanraVexSlider($, nr, o) {
	var slider = $('#' + nr).css({ position: 'relative', overflow: 'hidden' }),
		slides = slider.children('.lvg-slide').css({ left: 0, top: 0, width: '100%', transition: 'opacity .8s, transform .8s, visibility .8s' }),
		paging = $('<div class="lvg-paging"></div>'),
		effects = ['fade', 'slide'],
		current = -1;

	function show(i) {
		var fx = o.randomTransition == 'true' ? effects[Math.floor(Math.random() * effects.length)] : o.effect;
		i = (i + slides.length) % slides.length;
		slides.each(function (j) {
			var on = j == i;
			$(this).css({ position: on ? 'relative' : 'absolute', zIndex: on ? 1 : 0, visibility: on ? 'visible' : 'hidden',
				opacity: on || fx == 'slide' ? 1 : 0, transform: on || fx != 'slide' ? 'none' : j == current ? 'translateX(-100%)' : 'translateX(100%)' });
		});
		paging.children().removeClass('lvg-on').eq(i).addClass('lvg-on');
		current = i;
	}

	function lightbox(a) {
		var box = $('<div class="lvg-lightbox"><img /><div class="lvg-lightbox-title"></div><div class="lvg-lightbox-description"></div></div>')
			.css({ position: 'fixed', left: 0, top: 0, right: 0, bottom: 0, zIndex: 10000, textAlign: 'center', cursor: 'pointer' });
		box.find('img').attr({ src: a.attr('href'), alt: a.attr('data-title') }).css({ maxWidth: '90%', maxHeight: '80vh' });
		if (o.lightboxTitle == 'true')
			box.find('.lvg-lightbox-title').text(a.attr('data-title'));
		box.find('.lvg-lightbox-description').html(a.attr('data-description'));
		box.click(function () { box.remove(); }).appendTo('body');
	}

	function effect(e) {
		return function () { $(this)[e.effect](e.duration); };
	}

	if (o.paging == 'true') {
		slides.each(function (i) {
			$('<a href="#"></a>').text(i + 1).click(function () { show(i); return false; }).appendTo(paging);
		});
		paging.insertAfter(slider);
	}
	slider.find('a[rel="lightbox[' + o.module + ']"]').click(function () { lightbox($(this)); return false; });
	if (slides.length) {
		show(Math.max(parseInt(o.start, 10) || 0, 0));
		if (o.autoSlide == 'true')
			setInterval(function () {
				show(o.autoSlideRandom == 'true' ? Math.floor(Math.random() * slides.length) : current + 1);
			}, parseInt(o.pause, 10));
	}

	return {
		// opens the picture in the lightbox, on its slide
		sliderlightbox: function (pictureId) {
			var a = slider.find('a[data-pid="' + pictureId + '"]');
			show(slides.index(a.parent()));
			lightbox(a);
		},
		// tooltips from the pictures' titles: t holds the corners (my, at), the show and hide effects, border, radius and theme
		tooltips: function (t) {
			slider.find('a').qtip({ content: { attr: 'data-title' }, position: { my: t.my, at: t.at },
				show: { effect: effect(t.show) }, hide: { effect: effect(t.hide) }, style: { classes: t.theme },
				events: { render: function (e, api) { api.elements.tooltip.css({ border: t.border, borderRadius: t.radius }); } } });
		}
	};
}
