const test = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const { chromium } = require('playwright-core');

const url = 'http://127.0.0.1:5097/';
let app, browser, page, dialogs;
const cities = () => page.locator('#grid tbody td:first-child').allTextContents();

test.before(async () => {
  app = spawn('dotnet', ['run', '--project', 'src', '--no-build', '--urls', url]);
  browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox'] });
  page = await browser.newPage();
  page.on('dialog', d => dialogs.push(d.message()) && d.accept());
  while (!(await fetch(url).catch(() => null))) await new Promise(r => setTimeout(r, 300));
});
test.beforeEach(async () => { await page.goto(url); await page.waitForSelector('#grid td'); dialogs = []; });
test.after(async () => { await browser.close(); app.kill(); });

const filterStar = async () => {
  await page.click('[title="Add Expression"]');
  assert.deepEqual(await page.locator('#filter option').allTextContents(), ['Ship Name', 'Freight', 'Contains', 'Ends With']);
  await page.fill('.k-filter-value input', 'Star');
  await page.click('.k-filter-apply');
};

test('home page', async () => {
  assert.equal(await page.title(), 'Home Page');
  assert.equal(await page.locator('button[onclick]').count(), 4);
  assert.equal((await cities()).length, 10);
});

test('Orders_Read', async () => {
  const orders = await (await fetch(url + 'Grid/Orders_Read')).json();
  assert.deepEqual(orders[0], { ShipName: 'Baltic Star', ShipCity: 'Riga', Freight: 12.5 });
});

test('grid', async () => {
  await page.click('th >> text=ShipCity');
  assert.equal((await cities())[0], 'Aarhus');
  await page.fill('.k-filter-row input', 'Riga');
  await page.keyboard.press('Enter');
  await page.waitForFunction(() => $('#grid tbody tr').length === 1);
  await page.click('.k-grid-filter-menu');
  await page.waitForSelector('.k-filter-menu:visible');
});

test('filter widget', async () => {
  await filterStar();
  assert.equal(await page.textContent('.k-filter-preview'), "(Ship Name Contains 'Star')");
  assert.deepEqual(await cities(), ['Riga', 'Bergen', 'Aarhus']);
  await page.click('.k-filter-lines [title=Close]');
  await page.click('.k-filter-apply');
  assert.equal((await cities()).length, 10);
});

test('Save Options', async () => {
  await filterStar();
  await page.click('th >> text=ShipCity');
  await page.click('text=Save Options');
  const saved = JSON.parse(await page.evaluate(() => localStorage.persistedOptions && localStorage.dsOptions));
  assert.deepEqual([saved.sort, saved.filter.filters[0].value, dialogs], [[{ field: 'ShipCity', dir: 'asc' }], 'Star', ['Saved']]);
});

test('Restore Options', async () => {
  await page.click('text=Restore Options');
  assert.deepEqual(await cities(), ['Aarhus', 'Bergen', 'Riga']);
  assert.deepEqual([await page.inputValue('.k-filter-value input'), dialogs], ['Star', ['Restored']]);
});

test('Delete Saved Options', async () => {
  await page.click('text=Delete Saved Options');
  assert.deepEqual([await page.evaluate(() => localStorage.persistedOptions), dialogs], [undefined, ['Removed']]);
});

test('Call Grid SetOptions', async () => {
  await page.click('text=Call Grid SetOptions');
  await filterStar();
  assert.deepEqual(await cities(), ['Riga', 'Bergen', 'Aarhus']);
});
